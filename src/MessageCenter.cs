/*
 * A lazily created message bus that maps message names to priority-ordered lists of
 * MessageHandler. RegObserver inserts a handler before the first one with a strictly larger
 * priority, so lower values run first and equal priorities keep registration order. SendMessage
 * calls each handler with the params array and drops handlers whose observer is destroyed or
 * inactive.
 */
using UnityEngine;
using System.Collections.Generic;

public delegate void CallBackDelegate(params object[] paramArray);

public class MessageCenter 
{
    private Dictionary<string, List<MessageHandler>> msgHandlersDic;

    private static MessageCenter _msgInstance;

    public MessageCenter()
    {
        msgHandlersDic = new Dictionary<string, List<MessageHandler>>();
    }

    public static MessageCenter msgInstance
    {
        get
        {
			// A plain object, not a Unity component, created on first access and kept in the
			// static field from then on.
			if (_msgInstance == null)
			{
				_msgInstance = new MessageCenter();
                Debug.Log("创建了一个messageCenter");
            }
            return _msgInstance;
        }
    }

	public void RegObserver(Component observer, string msgName, CallBackDelegate callback, int priority)
    {
		this.RegObserver(msgName, new MessageHandler(observer, callback, priority));
    }

    public void RegObserver(string msgName, MessageHandler handler)
    {
        //如果没有消息名或回调就直接返回
		if (null == msgName || null == handler.callback)
        {
            return;
        }

        //如果没有这条消息的处理器就把这个消息存入进去
        if (!msgHandlersDic.ContainsKey(msgName))
        {
            msgHandlersDic[msgName] = new List<MessageHandler>();
			//把这个消息装入
			msgHandlersDic [msgName].Add(handler);
			return;
        }
        //如果有这个消息，如果这个协议已经存入就直接返回
        foreach (MessageHandler msgHandler in msgHandlersDic[msgName])
        {
			// MessageHandler does not override equality, so this only rejects the same instance; a
			// new handler wrapping the same observer and callback is still added.
			if (handler == msgHandler)
            {
                //如果有这个协议就直接返回
                return;
            }
        }

		//其他添加到处理器中
		for(int i = 0; i<msgHandlersDic[msgName].Count; i++){
			//如果要插入的优先级大于当前处理的优先级
			if(msgHandlersDic[msgName][i].priority > handler.priority){
				//那么我就把这个协议插入在这里
				msgHandlersDic[msgName].Insert(i, handler);
				// Handler priorities 1, 3, 3 and a new 2 put it at index 1; a new 3 finds no
				// greater priority and is appended by the Add below.
				return;
			}
		}
		//如果没有找到可以插入的位置就直接插入协议，然后返回
		msgHandlersDic[msgName].Add(handler);
	}

	public bool RemoveObserver(Component observer, string msgName, CallBackDelegate callback)
    {
		if (null == msgName || null == callback)
        {
            return false;
        }
        if (!msgHandlersDic.ContainsKey(msgName))
        {
            return false;
        }

        foreach (MessageHandler handler in msgHandlersDic[msgName])
        {
			// Delegate equality compares target and method, so a different delegate instance for
			// the same method matches; returning right after Remove keeps the foreach from
			// continuing over the changed list. This overload leaves an emptied list in the
			// dictionary.
			if (handler.observer == observer && handler.callback == callback)
            {
                return msgHandlersDic[msgName].Remove(handler);
            }
        }
        return false;
    }

    public bool RemoveObserver(string msgName, MessageHandler handler)
    {
        if (null == msgName || null == handler.callback)
        {
            return false;
        }
        if (!msgHandlersDic.ContainsKey(msgName))
        {
            return false;
        }

        // Removal is by reference, and removing the last handler also drops the message name.
        bool result = msgHandlersDic[msgName].Remove(handler);

        //当数量为0的时候还要移除这个消息
        if (msgHandlersDic[msgName].Count == 0)
        {
            msgHandlersDic.Remove(msgName);
        }



        return result;
    }

    public void SendMessage(string msgName, params object[] paramArray)
    {

        if (null == msgName || !msgHandlersDic.ContainsKey(msgName))
        {
            return;
        }

        //如果这个observer被销毁，那么久信移除他
        List<MessageHandler> DestroyNoticeList = new List<MessageHandler>();
        // Handlers to drop are collected and removed after the loop, because changing the list
        // inside the foreach throws; a callback that registers or removes for this same message
        // during dispatch hits the same exception.
        foreach (MessageHandler handler in msgHandlersDic[msgName])
        {
            // Destroyed Unity objects compare equal to null, so this catches destroyed observers
            // as well as inactive ones; inactive observers are removed, not skipped, and must
            // register again after reactivation.
            if (handler.observer == null || !handler.observer.gameObject.activeInHierarchy)
            {
                DestroyNoticeList.Add(handler);
                continue;
            }
            handler.callback(paramArray);
        }

        //移除杯销毁的handler
        foreach (MessageHandler desObj in DestroyNoticeList)
        {
            msgHandlersDic[msgName].Remove(desObj);
        }
    }

    ~MessageCenter()
    {
        msgHandlersDic = null;
        Debug.Log("执行析构了");
    }
}
