/*
 * Keeps a queue of screen messages that each live ten seconds; every frame their times shrink and
 * expired ones are dropped, while OnGUI draws the stack at the bottom-left with fades.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

class FlyMessage : MonoBehaviour
{
    float m_fLifeTime = 10.0f;//время жизни одного сообщения
    float m_iFlyHeight = 0.7f;//на какой высоте будет появляться сообщение
    List<TimedMessage> m_MessageList = new List<TimedMessage>();
    float m_fCurrentTime = 0;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	  ManageMessages();
	}

    private void AddMessage(String t) 
    {
        TimedMessage message = new TimedMessage();
		message.Message = t;
		message.Seconds = m_fLifeTime;
        m_MessageList.Add(message);
        // Restarting this timer at 0.7 pushes the whole stack one row (15 px) lower, from where it
        // slides up as the timer decays to 0.
        m_fCurrentTime = m_iFlyHeight;
    }

    private void ManageMessages()
    {
        float dt = Time.deltaTime;
        foreach (TimedMessage p in m_MessageList)
        {
            p.Seconds -= dt;
        }

        // Removing only from the front works because every message gets the same lifetime and is
        // appended, so older ones expire first.
        while (m_MessageList.Count > 0 && m_MessageList[0].Seconds < 0d)
        {
            m_MessageList.RemoveAt(0);
        }

        m_fCurrentTime -= dt;
        if (m_fCurrentTime < 0)
        {
            m_fCurrentTime = 0;
        }
    }


    void OnGUI() 
    {
        int heightInc = 15;
        int cnt = m_MessageList.Count;
        Rect messageRect = new Rect(2, Screen.height - 2 - cnt * heightInc + m_fCurrentTime / m_iFlyHeight * heightInc, 600, 20);
        for (int index = 0; index < cnt; index++)
        {
            string sText = m_MessageList[index].Message;
            float fLifeTime = m_MessageList[index].Seconds;
            float fFractionOfAll = fLifeTime / m_fLifeTime;
            // For example, 9.5 s left gives fraction 0.95 and alpha 0.5 while fading in, and 1 s
            // left gives 0.1 and alpha 0.5 while fading out.
            if (fFractionOfAll < 0.2f) GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, fFractionOfAll / 0.2f);
            else if (fFractionOfAll > 0.9f) GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1.0f - (fFractionOfAll - 0.9f) / (1.0f - 0.9f));
            else GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b, 1.0f);
            GUI.Label(messageRect, sText);
            messageRect.y += heightInc;
        }
    }
}
