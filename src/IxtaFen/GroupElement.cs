using UnityEngine;
using System.Collections;

namespace IxtaFen
{
    public partial class GroupElement : ElementBase
    {
        private string elementName = "Group";
        ArrayList elements;

        public GroupElement() : base()
        {
            HandleClick = false;
            elements = new ArrayList(); 
        }

        public GroupElement(Canvas parentCanvas) : base()
        {
            HandleClick = false;
            ParentCanvas = parentCanvas;
            elements = new ArrayList(); 
        }

        /// <summary>
        /// GroupElement instance name
        /// </summary>
        override public string ElementName
        {
            get
            {
                return elementName;
            }

            set
            {
                elementName = value;
            }

        }

        /// <summary>
        /// Element Type
        /// </summary>
        override public string ElementType
        {
            get
            {
                return "Group";
            }
        }

        /// <summary>
        /// Applying the getting GroupElement as a group on position with size
        /// and applying it's elements on it's area
        /// </summary>
        public override void Draw()
        {
            // Runs before the visibility check, so size and position are updated even while
            // hidden.
            CheckSizeAndPosition();

            if (!IsVisible)
            {
                DrawPreproccess();
                DrawFinalize();
                return;
            }

            DrawPreproccess();

            if (eventLock && Event.current.type != EventType.Repaint)
                return;
            

            // Inside a group, GUI coordinates are relative to the group's top-left. The early
            // return above comes before this call, so every BeginGroup here is matched by
            // EndGroup.
            GUI.BeginGroup(ScreenRect, Content, Style);

            {
                foreach(ElementBase elem in elements)
                {
                    // Children get a rect at the group origin with the group's size. For example,
                    // a group at (100,50,300,200) gives them (0,0,300,200). This replaces the
                    // absolute rect set in AddElement.
                    elem.ParentRect = new Rect(0, 0, ScreenRect.width, ScreenRect.height);
                    elem.Draw();
                }
            }

            GUI.EndGroup();

            DrawFinalize();
        }

        /// <summary>
        /// Add element to group
        /// </summary>
        /// <param name="element"></param>
        public void AddElement(ElementBase element)
        {
            if(element != null)
            {
                // Null elements are ignored. Duplicates are not checked, so the same element can
                // be added and drawn twice.
                element.ParentRect = ScreenRect;
                elements.Add(element);
            }
        }

        /// <summary>
        /// Remove element from group
        /// </summary>
        /// <param name="element"></param>
        public void RemoveElement(ElementBase element)
        {
            // Remove takes out only the first occurrence of a duplicated element.
            if(elements.Contains(element))
            {
                elements.Remove(element);
            }
        }

        /// <summary>
        /// Get group elemnet list
        /// </summary>
        /// <returns></returns>
        public ArrayList GetElementList()
        {
            // Returns the live list. Changes through it affect what Draw iterates.
            return elements;
        }

        /// <summary>
        /// Clear group elemnet list
        /// </summary>
        public void ClearElementList()
        {
            elements.Clear();
        }

        //For Editor accuracy:
        public override ElementBase GetNewInstance()
        {
            return new GroupElement();
        }

        //For Editor accuracy:
        public override ElementBase Copy()
        {
            return null;
        }
    }
 }
