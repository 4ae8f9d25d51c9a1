// Stand-in for spine-unity's SkeletonDataAsset: not the real library.
// skeletonJSON is a placeholder data file (the art is blank), read with System.Text.Json:
//   {"animations":[{"name":"attack1","duration":0.8,"events":[{"name":"attack","time":0.4}]}],
//    "bones":[{"name":"shooter","x":0.5,"y":1.0,"rotation":0}]}
// Times are seconds; "events", "bones" and a bone's x/y/rotation (skeleton units, degrees) are optional.
// No file means a skeleton with no animations and no bones.
using System;
using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonDataAsset : ScriptableObject
    {
        public TextAsset skeletonJSON;

        [NonSerialized] private SkeletonData skeletonData;
        [NonSerialized] private TextAsset loadedFrom;

        public SkeletonData GetSkeletonData(bool quiet)
        {
            if (skeletonData != null && ReferenceEquals(loadedFrom, skeletonJSON)) return skeletonData;
            skeletonData = null;
            loadedFrom = skeletonJSON;
            // With no file this stub returns an empty skeleton; spine-unity's asset returns null
            // and logs an error unless quiet.
            if (ReferenceEquals(skeletonJSON, null))
            {
                skeletonData = new SkeletonData();
                return skeletonData;
            }
            try
            {
                skeletonData = Read(skeletonJSON.text);
            }
            catch (Exception ex)
            {
                if (!quiet) Debug.LogError("Error reading skeleton JSON file for SkeletonData asset: " + name + "\n" + ex.Message);
            }
            return skeletonData;
        }

        private static SkeletonData Read(string json)
        {
            SkeletonData data = new SkeletonData();
            Dictionary<string, EventData> eventDatas = new Dictionary<string, EventData>();
            using (JsonDocument doc = JsonDocument.Parse(json))
            {
                JsonElement root = doc.RootElement;
                JsonElement list;
                if (root.TryGetProperty("animations", out list))
                {
                    foreach (JsonElement a in list.EnumerateArray())
                    {
                        List<Event> events = new List<Event>();
                        JsonElement eventList;
                        if (a.TryGetProperty("events", out eventList))
                        {
                            foreach (JsonElement e in eventList.EnumerateArray())
                            {
                                string eventName = Required(e, "name").GetString();
                                EventData eventData;
                                if (!eventDatas.TryGetValue(eventName, out eventData))
                                {
                                    eventData = new EventData(eventName);
                                    eventDatas.Add(eventName, eventData);
                                }
                                events.Add(new Event(Required(e, "time").GetSingle(), eventData));
                            }
                        }
                        data.animations.Add(new Animation(Required(a, "name").GetString(), Required(a, "duration").GetSingle(), events));
                    }
                }
                if (root.TryGetProperty("bones", out list))
                {
                    foreach (JsonElement b in list.EnumerateArray())
                    {
                        data.bones.Add(new BoneData(Required(b, "name").GetString(), Optional(b, "x"), Optional(b, "y"), Optional(b, "rotation")));
                    }
                }
            }
            return data;
        }

        private static JsonElement Required(JsonElement element, string property)
        {
            JsonElement value;
            if (!element.TryGetProperty(property, out value)) throw new FormatException("missing \"" + property + "\" in " + element.GetRawText());
            return value;
        }

        private static float Optional(JsonElement element, string property)
        {
            JsonElement value;
            return element.TryGetProperty(property, out value) ? value.GetSingle() : 0f;
        }
    }
}
