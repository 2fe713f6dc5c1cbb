/*
 * Builds message records with localized text, display timing, urgency, the sprite name of a
 * speaker expression, and an optional named target with a verb. Every shorter CreateLocalized
 * overload forwards to the full one. The full one looks the key up through Localization.Get,
 * derives a duration from the text length unless one is given, and converts the Expression enum
 * into a sprite name.
 */
using UnityEngine;

public class TextMessageEntity{

	public enum Expression
	{
		Normal1,
		Normal2,
		Warn1,
		Warn2,
		Relax,
		Nervous
	}

	public enum MessageUrgency
	{
			Normal,
			Moderate,
			Priority
	}
	
	public float delay;
	public MessageUrgency urgency;
	public string text  = string.Empty;
	public float	duration = 6f;
	public string expression = string.Empty;
	public bool hideAtEnd = true;

	public string evidenceVerb = string.Empty;
	public string evidenceTargetName = string.Empty;

	public static string DefaultExpression = "co_normal1";


	public static string getSpriteNameFromExpression(Expression expression){
		// The enum's integer value is used as the index, so this array must list names in the same
		// order as Expression is declared; Normal1 (0) maps to the first entry.
		string[] names = {"co_normal1","co_normal2","co_warn1","co_warn2","co_relax","co_nervous","empty"};
		return names[(int)expression];
	}

	public static TextMessageEntity CreateLocalized(string _text, float _delay, float _duration)
	{
		// Equivalent to the full overload with Normal1, Normal urgency, hideAtEnd false and no
		// evidence target or verb.
		return CreateLocalized(_text , TextMessageEntity.Expression.Normal1  , TextMessageEntity.MessageUrgency.Normal,  _delay ,  _duration ,  false, null, string.Empty);
	}

	/// <summary>
	/// A _duration of -1 means "derive it from the text"; a null _targetEvidenceControl is stored
	/// as is.
	/// </summary>
	public static TextMessageEntity CreateLocalized(string _text, 
	                                              TextMessageEntity.Expression _expression=TextMessageEntity.Expression.Normal1, 
	                                              TextMessageEntity.MessageUrgency _urgency = TextMessageEntity.MessageUrgency.Normal,
	                                              float _delay = 1,
	                                              float _duration = -1,
	                                              bool _hideAtEnd = false,
	                                              string _targetEvidenceControl = null,
	                                              string _evidenceVerb = ""
	                                              )
	{
	
		TextMessageEntity _message = new TextMessageEntity();
		// A null or empty key skips localization and gets a 6 second display.
		if(string.IsNullOrEmpty(_text)){
			_message.text		= string.Empty;
			_message.duration	= 6f;
	
		}else{
			_message.text			= Localization.Get(_text);
			// Integer division in whole 20-character steps: a 45-character translation gives 3 + 2
			// = 5 seconds, and anything under 20 characters gives 3.
			_message.duration	= 3 + _message.text.Length/20;

		}
		
		// Only the exact sentinel -1 keeps the derived value; any other argument, including 0,
		// replaces it.
		if(_duration != -1){
			_message.duration  = _duration;
		}
		
			
		_message.delay		= _delay;
		_message.urgency		= _urgency;
		_message.expression	= getSpriteNameFromExpression(_expression);
		_message.hideAtEnd	= _hideAtEnd;
		_message.evidenceVerb = _evidenceVerb;
		_message.evidenceTargetName = _targetEvidenceControl;
			
		return _message;
	}

	public static TextMessageEntity CreateLocalized(string _text,  
	                                                float _delay, 
	                                                float _duration,
	                                                string _targetEvidenceControl,
	                                                string _evidenceVerb
	                                                )
	{
		return CreateLocalized(_text, TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal,   _delay,  _duration,
		                       false, _targetEvidenceControl, _evidenceVerb);
	}

	public static TextMessageEntity CreateLocalized(string _text,  
	                                                string _targetEvidenceControl,
	                                                string _evidenceVerb
	                                                )
	{
		// Fixes the delay at 0 and the duration at 6 seconds, so the length-based duration is
		// never used here.
		return CreateLocalized(_text, TextMessageEntity.Expression.Normal1, TextMessageEntity.MessageUrgency.Normal,   0,  6,
		                       false, _targetEvidenceControl, _evidenceVerb);
	}
}
