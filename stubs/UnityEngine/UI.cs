// Stand-in for the Unity engine, not Unity itself: the UI and pointer event types, with only the
// members that src/ calls and those the host needs (marked *host*). Nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = string.Empty;
		public Color color = new Color(1, 1, 1, 1);
		public int fontSize = 14;
	}

	public class Image : Component
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	// Shows options[value] in its caption after each change, as Unity's does.
	public class Dropdown : Component
	{
		// *host*
		public Text captionText;
		readonly List<string> options = new List<string>();
		int selected;

		// *host*: setting it is choosing an option.
		public int value
		{
			get => selected;
			set
			{
				selected = Math.Clamp(value, 0, Math.Max(options.Count - 1, 0));
				captionText.text = options.Count > 0 ? options[selected] : string.Empty;
			}
		}

		public void ClearOptions()
		{
			options.Clear();
			value = 0;
		}

		public void AddOptions(List<string> list)
		{
			options.AddRange(list);
			value = selected;
		}
	}
}

namespace UnityEngine.EventSystems
{
	public enum EventTriggerType
	{
		PointerEnter,
	}

	public class BaseEventData
	{
	}

	public class EventTrigger : MonoBehaviour
	{
		public List<Entry> triggers = new List<Entry>();

		public class Entry
		{
			public EventTriggerType eventID;
			public TriggerEvent callback = new TriggerEvent();
		}

		public class TriggerEvent : UnityEvent<BaseEventData>
		{
		}

		// *host*: the pointer enters this object.
		public void OnPointerEnter(BaseEventData eventData)
		{
			foreach (Entry entry in triggers.FindAll(e => e.eventID == EventTriggerType.PointerEnter))
			{
				entry.callback.Invoke(eventData);
			}
		}
	}
}

namespace UnityEngine.Events
{
	public class UnityEvent<T>
	{
		readonly List<Action<T>> calls = new List<Action<T>>();

		public void AddListener(Action<T> call)
		{
			calls.Add(call);
		}

		public void Invoke(T arg)
		{
			calls.ForEach(call => call(arg));
		}
	}
}
