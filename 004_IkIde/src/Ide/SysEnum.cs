/*
 * Defines two enums whose zero member is Invalid, so an unset field of either enum defaults to
 * Invalid.
 */
namespace IkIde.Ide
{
    public enum IkIdeState
    {
        Invalid = 0,
        Init = 1,
        ProjectOpened = 2,
        ControlFocused = 3,
    }

    public enum IkMenuHolder
    {
        Invalid = 0,
        MainMenu = 1,
        ProjectViewPop=2,
    }
}
