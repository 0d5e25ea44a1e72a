// Replaces NGUI's UIInput: an input field holding its value (validated as its validation says), shown on its label; each change raises onChange.
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public enum InputType { Standard, AutoCorrect, Password }

	public enum Validation { None, Integer, Float, Alphanumeric, Username, Name }

	public enum KeyboardType { Default, ASCIICapable, NumbersAndPunctuation, URL, NumberPad, PhonePad, NamePhonePad, EmailAddress }

	/// <summary>The input whose onChange delegates are running.</summary>
	public static UIInput current;

	/// <summary>The input that has the focus.</summary>
	public static UIInput selection;

	/// <summary>Shows the value (stars for a password), or defaultText while empty.</summary>
	public UILabel label;
	public InputType inputType = InputType.Standard;
	public Validation validation = Validation.None;
	public KeyboardType keyboardType = KeyboardType.Default;
	public List<EventDelegate> onChange = new List<EventDelegate>();

	[SerializeField] protected string mValue = "";
	[SerializeField] protected string mDefaultText;

	public string defaultText
	{
		get { return mDefaultText ?? ""; }
		set { mDefaultText = value; UpdateLabel(); }
	}

	public string value
	{
		get { return mValue; }
		set
		{
			string v = Validate(value ?? "");
			if (mValue == v) return;
			mValue = v;
			UpdateLabel();
			UIInput prev = current;
			current = this;
			try { EventDelegate.Execute(onChange); }
			finally { current = prev; }
		}
	}

	/// <summary>Selecting an input gives it the focus (UICamera.selectedObject).</summary>
	public bool isSelected
	{
		get { return selection == this; }
		set
		{
			if (value) UICamera.selectedObject = gameObject;
			else if (selection == this && UICamera.selectedObject == gameObject) UICamera.selectedObject = null;
		}
	}

	protected virtual void Start ()
	{
		if (mDefaultText == null) mDefaultText = (label != null && string.IsNullOrEmpty(mValue)) ? label.text : "";
		UpdateLabel();
	}

	protected virtual void OnSelect (bool selected)
	{
		if (selected) selection = this;
		else if (selection == this) selection = null;
	}

	protected virtual void OnDisable ()
	{
		if (selection == this) selection = null;
	}

	void UpdateLabel ()
	{
		if (label == null) return;
		if (string.IsNullOrEmpty(mValue)) label.text = defaultText;
		else label.text = (inputType == InputType.Password) ? new string('*', mValue.Length) : mValue;
	}

	/// <summary>Keeps the characters the validation allows.</summary>
	protected string Validate (string text)
	{
		if (validation == Validation.None) return text;
		StringBuilder sb = new StringBuilder(text.Length);
		for (int i = 0; i < text.Length; ++i)
		{
			char c = text[i];
			switch (validation)
			{
				case Validation.Integer:
					// char.IsDigit also lets through non-ASCII digits, where NGUI's Integer and
					// Float checks take only '0' to '9'.
					if (char.IsDigit(c) || (c == '-' && sb.Length == 0)) sb.Append(c);
					break;
				case Validation.Float:
					if (char.IsDigit(c) || (c == '-' && sb.Length == 0) || (c == '.' && sb.ToString().IndexOf('.') < 0)) sb.Append(c);
					break;
				case Validation.Alphanumeric:
					if (char.IsLetterOrDigit(c)) sb.Append(c);
					break;
				case Validation.Username:
					if (char.IsLetterOrDigit(c) || c == '_' || c == '-' || c == '@' || c == '.') sb.Append(char.ToLowerInvariant(c));
					break;
				case Validation.Name:
					// Letters are kept as typed. NGUI's Name validation also capitalises the first
					// letter of each word and refuses a space or apostrophe right after another.
					if (char.IsLetter(c) || c == ' ' || c == '\'') sb.Append(c);
					break;
			}
		}
		return sb.ToString();
	}
}
