/// <summary>
/// 点击事件：与 EventTriggerListener 同一个监听，Get 取得的是同一个组件
/// </summary>
public class ClickEvent : EventTriggerListener
{
}
