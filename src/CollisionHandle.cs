/// <summary>
/// 碰撞事件的委托
/// </summary>
public delegate void CollisionHandle();
