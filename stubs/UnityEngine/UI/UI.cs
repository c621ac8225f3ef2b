// Stand-in for Unity's UI (UnityEngine.UI) and its events (UnityEngine.Events): the members the scripts use.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
	public delegate void UnityAction ();
	public delegate void UnityAction<T0> (T0 aArg);

	public class UnityEvent
	{
		private readonly List<UnityAction> mListeners = new List<UnityAction> ();

		public void AddListener (UnityAction aCall) { mListeners.Add (aCall); }

		public void Invoke ()
		{
			foreach (UnityAction lCall in mListeners.ToArray ())
				lCall ();
		}
	}

	public class UnityEvent<T0>
	{
		private readonly List<UnityAction<T0>> mListeners = new List<UnityAction<T0>> ();

		public void AddListener (UnityAction<T0> aCall) { mListeners.Add (aCall); }

		public void Invoke (T0 aArg)
		{
			foreach (UnityAction<T0> lCall in mListeners.ToArray ())
				lCall (aArg);
		}
	}
}

namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Selectable : MonoBehaviour
	{
		/// <summary>
		/// In this stub this gives the Image component on the same object, while Unity's
		/// Selectable.image gives the targetGraphic cast to Image, which may be on another object.
		/// </summary>
		public Image image {
			get { return GetComponent<Image> (); }
		}
	}

	public class Button : Selectable
	{
		public class ButtonClickedEvent : UnityEvent
		{
		}

		public ButtonClickedEvent onClick = new ButtonClickedEvent ();
	}

	public class ToggleGroup : MonoBehaviour
	{
	}

	// A toggle of a group turns the others of its group off when it is turned on.
	public class Toggle : Selectable
	{
		public class ToggleEvent : UnityEvent<bool>
		{
		}

		public ToggleGroup group;
		public ToggleEvent onValueChanged = new ToggleEvent ();
		private bool mIsOn;

		public bool isOn {
			get { return mIsOn; }
			set {
				if (mIsOn == value)
					return;
				mIsOn = value;
				if (value && group != null)
					foreach (Toggle lOther in Engine.Objects ().Select (o => o.GetComponent<Toggle> ()).Where (t => t != null && t != this && t.group == group))
						lOther.isOn = false;
				onValueChanged.Invoke (value);
			}
		}
	}

	public class Slider : Selectable
	{
		public class SliderEvent : UnityEvent<float>
		{
		}

		public float minValue;
		public float maxValue = 1f;
		public SliderEvent onValueChanged = new SliderEvent ();
		private float mValue;

		public float value {
			get { return mValue; }
			set {
				// This clamps to the range but never rounds, since this stub has no wholeNumbers,
				// which Unity's Slider applies when it is set.
				float lValue = value < minValue ? minValue : value > maxValue ? maxValue : value;
				if (lValue == mValue)
					return;
				mValue = lValue;
				onValueChanged.Invoke (lValue);
			}
		}
	}

	public class InputField : Selectable
	{
		public string text = string.Empty;
	}
}
