/// <summary>
/// 指针事件的委托
/// </summary>
public delegate void myPointerClickHandle();
