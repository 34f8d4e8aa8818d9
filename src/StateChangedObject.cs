/// <summary>
/// UI状态改变的回调
/// </summary>
public delegate void StateChangedObject(object sender, EnumObjectState newState, EnumObjectState oldState);
