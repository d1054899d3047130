/// <summary>
/// Callback receiving a tab bar id and a bool state.
/// </summary>
public delegate void OnTabBarChanged (int tabBarId,bool state);
