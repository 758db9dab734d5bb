/*
 * Holds a named set of animation curves, each paired with a parameter name, and tracks the largest
 * whole-number key time as MaxFrame. The path constructor reads a binary text asset: an event
 * count, then for each event a parameter name and a key count followed by that many keys of time,
 * value, tangent mode, in tangent and out tangent. AddData appends curves built elsewhere, and
 * DelData and ClearData remove them while keeping Count in step with the list.
 */
using UnityEngine;
using System.Collections;

namespace IxtaFen
{
    public class AnimClip
    {
        /// <summary>
        /// Mirrors the number of entries in _data; each add or remove below updates it by hand.
        /// </summary>
        private int _count;
        private ArrayList _data; 
        private string _clipName;

        /// <summary>
        /// Largest key time seen, truncated to int; it only grows, so removing or clearing entries
        /// does not lower it.
        /// </summary>
        public int MaxFrame = 0;

        public AnimClip()
        {
            _data = new ArrayList();
            _count = 0;
        }

        public AnimClip(string path)
        {
            _data = new ArrayList();
            _count = 0;
            // load from path...
            TextAsset data = (TextAsset)ResourceLoader.Load(path, null);
            // The clip name is the file name part of the resource path, e.g. "Anims/run" gives
            // "run".
            ClipName = System.IO.Path.GetFileName(path);
            var stream = new System.IO.MemoryStream(data.bytes);
            using (var reader = new System.IO.BinaryReader(stream))
            {
                int num_of_events = reader.ReadInt32();
                for (int i = 0; i < num_of_events; i++)
                {
                    CurveParameter newClip = new CurveParameter();

                    newClip.ParameterName = reader.ReadString();

                    AnimationCurve curve = new AnimationCurve();
                    // One Keyframe is reused for every key; since Keyframe is a struct, AddKey
                    // receives a copy on each iteration.
                    Keyframe key = new Keyframe();

                    int keys_len = reader.ReadInt32();
                    for (int j = 0; j < keys_len; j++)
                    {
                        key.time = reader.ReadSingle();
                        key.value = reader.ReadSingle();
                        key.tangentMode = reader.ReadInt32();
                        key.inTangent = reader.ReadSingle();
                        key.outTangent = reader.ReadSingle();
                        curve.AddKey(key);

                        // Time is cast before comparing, so a key at 12.7 gives MaxFrame 12.
                        if ((int)key.time > MaxFrame)
                        {
                            MaxFrame = (int)key.time;
                        }
                    }

                    newClip.Curve = curve;

                    _data.Add(newClip);
                    _count += 1;
                }
            }
        }

        public int Count
        {
            get { return _count; }
        }

        public string ClipName
        {
            get { return _clipName; }
            set { _clipName = value; }
        }

        public void AddData(AnimationCurve curve, string paramName)
        {
            CurveParameter newClip = new CurveParameter();
            newClip.ParameterName = paramName;
            newClip.Curve = curve;

            // The curve needs at least one key; only the last key is compared, as AnimationCurve
            // keeps its keys ordered by time.
            if((int)curve.keys[curve.keys.Length-1].time > MaxFrame)
            {
                MaxFrame = (int)curve.keys[curve.keys.Length-1].time;
            }
            _data.Add(newClip);
            _count++;
        }

        public void DelData(int index)
        {
            _data.RemoveAt(index);
            _count--;
        }

        public void ClearData()
        {
            _data.Clear();
            _count = 0;
        }

        public CurveParameter GetData(int index)
        {
            // Index follows insertion order and shifts down after DelData.
            return (CurveParameter)_data[index];
        }

        public ArrayList GetAllData()
        {
            // Returns the live list, so changes made through it are not reflected in Count.
            return _data;
        }
    }
}
