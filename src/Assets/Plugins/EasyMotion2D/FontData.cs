/*
 * Bitmap-font description types: per-character entries, common metrics, face info, kerning pairs
 * and texture pages. Each is Serializable and has a SaveToFile/LoadFromFile pair over
 * BinaryWriter/BinaryReader. Every LoadFromFile reads its fields in exactly the order its
 * SaveToFile writes them, so the two must be changed together, and a stream must be read back with
 * the same types in the same sequence. FontChar nests a Sprite's own serialised data inside its
 * record. FontPage stores only a texture name and resolves it through ResourceCache when loading.
 */
using System;
using System.IO;
using UnityEngine;

namespace EasyMotion2D
{
    [Serializable]
    public class FontChar
    {
        public int channel;
        public int height;
        public int id;
        public int page;
        public Sprite sprite;
        public int width;
        public int x;
        public int xAdvance;
        public int xOffset;
        public int y;
        public int yOffset;

        public void SaveToFile(BinaryWriter bw)
        {
            bw.Write(channel);
            bw.Write(height);
            bw.Write(id);
            bw.Write(page);
            // The sprite's bytes sit between page and width, so any change to Sprite's format
            // shifts every later field. sprite must be non-null here.
            sprite.SaveToFile(bw);
            bw.Write(width);
            bw.Write(x);
            bw.Write(xAdvance);
            bw.Write(xOffset);
            bw.Write(y);
            bw.Write(yOffset);
        }

        public void LoadFromFile(BinaryReader bw)
        {
            channel = bw.ReadInt32();
            height = bw.ReadInt32();
            id = bw.ReadInt32();
            page = bw.ReadInt32();
            // A new Sprite instance is created, filled from the stream and initialised before it
            // is assigned to the field.
            Sprite loaded = ScriptableObject.CreateInstance<Sprite>();
            loaded.LoadFromFile(bw, null);
            loaded.Init();
            sprite = loaded;
            width = bw.ReadInt32();
            x = bw.ReadInt32();
            xAdvance = bw.ReadInt32();
            xOffset = bw.ReadInt32();
            y = bw.ReadInt32();
            yOffset = bw.ReadInt32();
        }
    }

    [Serializable]
    public class FontCommon
    {
        public int alphaChannel;
        public int baseHeight;
        public int blueChannel;
        public int greenChannel;
        public int lineHeight;
        public bool packed;
        public int pages;
        public int redChannel;
        public int scaleH;
        public int scaleW;

        /// <summary>
        /// The record is nine Int32 values plus one Boolean byte, 37 bytes in all, with packed as
        /// the sixth value.
        /// </summary>
        public void SaveToFile(BinaryWriter bw)
        {
            bw.Write(alphaChannel);
            bw.Write(baseHeight);
            bw.Write(blueChannel);
            bw.Write(greenChannel);
            bw.Write(lineHeight);
            bw.Write(packed);
            bw.Write(pages);
            bw.Write(redChannel);
            bw.Write(scaleH);
            bw.Write(scaleW);
        }

        public void LoadFromFile(BinaryReader bw)
        {
            alphaChannel = bw.ReadInt32();
            baseHeight = bw.ReadInt32();
            blueChannel = bw.ReadInt32();
            greenChannel = bw.ReadInt32();
            lineHeight = bw.ReadInt32();
            packed = bw.ReadBoolean();
            pages = bw.ReadInt32();
            redChannel = bw.ReadInt32();
            scaleH = bw.ReadInt32();
            scaleW = bw.ReadInt32();
        }
    }

    [Serializable]
    public class FontInfo
    {
        public bool bold;
        public string charSet;
        public string face;
        public bool italic;
        public int outLine;
        public Rect padding;
        public int size;
        public bool smooth;
        public Vector2 spacing;
        public int stretchHeight;
        public int superSampling;
        public bool unicode;

        public void SaveToFile(BinaryWriter bw)
        {
            bw.Write(bold);
            // charSet and face are written with a length prefix. BinaryWriter.Write(string) throws
            // on null, so both must be set before saving.
            bw.Write(charSet);
            bw.Write(face);
            bw.Write(italic);
            AnimationCleaner.WriteValue(padding, bw);
            bw.Write(size);
            bw.Write(smooth);
            AnimationCleaner.WriteValue(spacing, bw);
            bw.Write(stretchHeight);
            bw.Write(superSampling);
            bw.Write(unicode);
        }

        public void LoadFromFile(BinaryReader bw)
        {
            bold = bw.ReadBoolean();
            charSet = bw.ReadString();
            face = bw.ReadString();
            italic = bw.ReadBoolean();
            // ReadValue returns an object, which is cast to the requested type to match the Rect
            // and Vector2 that WriteValue wrote.
            padding = (Rect)AnimationCleaner.ReadValue(typeof(Rect), bw);
            size = bw.ReadInt32();
            smooth = bw.ReadBoolean();
            spacing = (Vector2)AnimationCleaner.ReadValue(typeof(Vector2), bw);
            stretchHeight = bw.ReadInt32();
            superSampling = bw.ReadInt32();
            unicode = bw.ReadBoolean();
        }
    }

    [Serializable]
    public class FontKerning
    {
        public int amount;
        public int first;
        public int second;

        /// <summary>
        /// Fixed 12-byte record: amount, first and second, each as an Int32.
        /// </summary>
        public void SaveToFile(BinaryWriter bw)
        {
            bw.Write(amount);
            bw.Write(first);
            bw.Write(second);
        }

        public void LoadFromFile(BinaryReader bw)
        {
            amount = bw.ReadInt32();
            first = bw.ReadInt32();
            second = bw.ReadInt32();
        }
    }

    [Serializable]
    public class FontPage
    {
        public int id;
        [HideInInspector]
        public uint texid;
        public Texture2D texture;

        public void SaveToFile(BinaryWriter bw)
        {
            bw.Write(id);
            bw.Write(texid);
            // Only the texture's name is stored, not its pixels. texture must be non-null when
            // saving.
            bw.Write(texture.name);
        }

        public void LoadFromFile(BinaryReader bw)
        {
            id = bw.ReadInt32();
            texid = bw.ReadUInt32();
            string textureName = bw.ReadString();
            ResourceCallback callback = new ResourceCallback(new LoadCallback(OnLoadedImg), null);
            // texture takes whatever ResourceCache.Load returns right away. OnLoadedImg replaces
            // it if the callback is invoked with the loaded object, so texture may change after
            // LoadFromFile returns.
            texture = (Texture2D)ResourceCache.Load(textureName, callback);
        }

        public void OnLoadedImg(UnityEngine.Object assign, ResourceCallback wd)
        {
            texture = (Texture2D)assign;
        }
    }
}
