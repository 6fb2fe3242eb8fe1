/*
 * Holds an observer component, its callback and its priority, with read-only access, for
 * MessageCenter to store, order and compare by reference.
 */
using UnityEngine;

public class MessageHandler 
{
	private Component _observer;

    private CallBackDelegate _callback;

    /// <summary>
    /// Lower values are dispatched earlier by MessageCenter's insertion order.
    /// </summary>
    private int _priority;

	/// <summary>
	/// 消息处理器
	/// </summary>
    /// <param name="observer">观察对象</param>
    /// <param name="callback">处理方法</param>
    /// <param name="priority">优先级</param>
	public MessageHandler(Component observer, CallBackDelegate callback, int priority){
		_observer = observer;
		_callback = callback;
		_priority = priority;
    }

	public Component observer{
		get{
			return _observer;
		}
	}

    public CallBackDelegate callback
    {
        get
        {
            return _callback;
        }
    }

    public int priority
    {
        get
        {
            return _priority;
        }
    }
}
