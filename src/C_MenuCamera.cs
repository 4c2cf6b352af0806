/// <summary>
/// The camera the menus are drawn and clicked through. src/UIManager.cs keeps the same camera as its
/// s_uiCamera once it builds the UI root; until that file is in the build, this holds it, and then
/// C_MenuCamera becomes one more name of that class.
/// </summary>
public static class C_MenuCamera
{
    public static UICamera s_uiCamera;
}
