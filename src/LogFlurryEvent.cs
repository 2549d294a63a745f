/*
 * Logs a Flurry analytics event on click, with one name and value pair when HaveParameter is set.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogFlurryEvent : MonoBehaviour
{
	public string EventName;
	public string Parameter;
	public string ParameterValue;
	public bool HaveParameter;
	
	Dictionary< string, string > m_dicButtonEvent;

	void Start()
	{
		m_dicButtonEvent = new Dictionary< string, string >();
	}

	void OnClick()
	{
		if( HaveParameter )
		{
			// The dictionary is reused between clicks; clearing first means Add never meets a
			// duplicate key.
			m_dicButtonEvent.Clear();
			m_dicButtonEvent.Add( Parameter, ParameterValue  );
			Flurry.Instance.LogEventWithParameters( EventName , m_dicButtonEvent );
			
		}
		else
		{
			Flurry.Instance.LogEvent( EventName );
		}
	}
}
