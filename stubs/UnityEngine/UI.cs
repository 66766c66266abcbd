// A stand-in of Unity's UI, EventSystems and Audio types, not the engine: only what the scripts call.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Image : Component { }

    public class Slider : Component
    {
        public float value;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }

    public interface IPointerEnterHandler : IEventSystemHandler
    {
        void OnPointerEnter(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public class PointerEventData { }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();
        public bool SetFloat(string name, float value)
        {
            this.values[name] = value;
            return true;
        }
        // (host) Reads what SetFloat stored.
        public bool GetFloat(string name, out float value) => this.values.TryGetValue(name, out value);
    }
}
