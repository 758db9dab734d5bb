/*
 * Draws a texture through a per-element material and turns a press and release inside its screen
 * rect into a ClickEvent. On MouseDown inside the rect, Draw sets the shader float "_Hot" to 1,
 * and it sets it back to 0 on MouseUp. It fires the event only when the element is marked pressed
 * and the release is inside. EditorDraw shows the texture with GUI.DrawTexture only while Value is
 * true, which the canvas constructor sets in editor mode. The Texture and Material setters keep
 * the material's "_MainTex" in step with the current texture.
 */
using System;
using UnityEngine;

namespace IxtaFen
{
	[ElementAttribute]
	public class HotSpotElement : ElementBase
	{
		public HotSpotElement()
		{
			this.elementName = "HotSpotEx";
			this.alphaBlend = true;
			this.scaleMode = ScaleMode.ScaleToFit;
			this.Init();
		}

		public HotSpotElement(Canvas parentCanvas)
		{
			this.elementName = "HotSpotEx";
			this.alphaBlend = true;
			base.ParentCanvas = parentCanvas;
			// Starting pressed makes EditorDraw show the texture in editor mode.
			if (ElementBase.EditorMode)
			{
				this.isPressed = true;
			}
			this.Init();
		}

		public HotSpotElement(HotSpotElement original) : base(original)
		{
			this.elementName = "HotSpotEx";
			this.alphaBlend = true;
			if (original.Texture != null)
			{
				this.Texture = original.Texture;
			}
			else
			{
				// A 1x1 texture keeps the copy drawable and clickable, since Draw does only the
				// base steps when texture is null.
				this.Texture = new Texture2D(1, 1);
			}
			this.Init();
		}

		public override string ElementName
		{
			get
			{
				return this.elementName;
			}
			set
			{
				this.elementName = value;
			}
		}

		public override string ElementType
		{
			get
			{
				return "HotSpotEx";
			}
		}

		public override Texture2D Texture
		{
			get
			{
				return this.texture;
			}
			set
			{
				this.texture = value;
				if (this.material != null)
				{
					this.material.SetTexture("_MainTex", this.texture);
				}
			}
		}

		public ScaleMode ScaleMode
		{
			get
			{
				return this.scaleMode;
			}
			set
			{
				this.scaleMode = value;
			}
		}

		public bool AlphaBlend
		{
			get
			{
				return this.alphaBlend;
			}
			set
			{
				this.alphaBlend = value;
			}
		}

		public bool Value
		{
			get
			{
				return this.isPressed;
			}
			set
			{
				this.isPressed = value;
			}
		}

		public float ImageAspect
		{
			get
			{
				return this.imageAspect;
			}
			set
			{
				this.imageAspect = value;
			}
		}

		public Material Material
		{
			get
			{
				return this.material;
			}
			// A null value is ignored and the current material is kept. Otherwise the value is
			// passed through ResourceCache.CloneMaterial and given the current texture.
			set
			{
				if (value != null)
				{
					this.material = ResourceCache.CloneMaterial(value);
					if (this.texture != null)
					{
						this.material.SetTexture("_MainTex", this.texture);
					}
				}
			}
		}

		/// <summary>
		/// HandleClick is switched off and Draw does its own hit testing on mouse events. The
		/// material stored here is the result of ResourceCache.CloneMaterial on the "hotspot_mat"
		/// resource.
		/// </summary>
		private void Init()
		{
			base.HandleClick = false;
			this.material = ResourceCache.CloneMaterial((Material)ResourceCache.Load("hotspot_mat"));
		}

		public override void Draw()
		{
			if (!this.IsVisible)
			{
				base.DrawPreproccess();
				base.DrawFinalize();
				return;
			}
			else
			{
				base.DrawPreproccess();
				// With eventLock set, only Repaint gets through, so the element still draws but
				// ignores mouse input.
				if (this.eventLock && Event.current.type != EventType.Repaint)
				{
					return;
				}
				if (this.texture != null)
				{
					if (Event.current.type == EventType.Repaint)
					{
						Graphics.DrawTexture(base.ScreenRect, this.texture, this.material);
					}
					if (Event.current.type == EventType.MouseDown || Event.current.type == EventType.MouseUp)
					{
						bool flag = base.ScreenRect.Contains(Event.current.mousePosition);
						if (Event.current.type == EventType.MouseDown && flag)
						{
							this.isPressed = true;
							this.material.SetFloat("_Hot", 1f);
						}
						else if (Event.current.type == EventType.MouseUp)
						{
							// Any MouseUp clears the highlight, even outside the rect, but
							// isPressed is reset only when the release lands inside.
							this.material.SetFloat("_Hot", 0f);
							if (this.isPressed && flag)
							{
								this.isPressed = false;
								if (this.ClickEvent != null)
								{
									this.ClickEvent(this, new ElementEventArgs(0, "HotSpot", this.ElementName));
									// The event is consumed only when a handler exists, so without
									// one other controls still see the MouseUp.
									Event.current.Use();
								}
							}
						}
					}
				}
			}
			base.DrawFinalize();
		}

		public override void EditorDraw()
		{
			base.HandleClick = false;
			base.DrawPreproccess(true, true);
			if (this.texture != null && this.isPressed)
			{
				GUI.DrawTexture(base.ScreenRect, this.texture, this.scaleMode, this.alphaBlend, this.imageAspect);
			}
			base.DrawFinalize();
		}

		public override ElementBase GetNewInstance()
		{
			return new HotSpotElement();
		}

		public override ElementBase Copy()
		{
			return new HotSpotElement(this);
		}

		private string elementName;

		private Texture2D texture;

		private ScaleMode scaleMode;

		private bool alphaBlend;

		private float imageAspect;

		private bool isPressed;

		private Material material;
	}
}
