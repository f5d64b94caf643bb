/*
 * Enumerations the engine switches on for fonts, UI colours and states, screen kinds, text
 * alignment and entity events, plus an EventArgs that carries one typed value.
 */
namespace _Core
{
    public enum FontType
    {
        Info,
        Smallest,
        Small,
        Medium,
        Large,
        Largest,
        veryLarge,
        UiHorror,
        LargePixel,
        LargeBoldPixel,
        Narrator
    }

    public enum UiColor
    {
        Normal,
        Shadow,
        High,
        HighlightSemiTransparent,
        HighlightTransparent
    }

    /// <summary>
    /// Entity.StateAlpha draws DISABLED, SemiTransparent and Tooltip less opaque, and mouseOver
    /// keeps full opacity but shows the label in the highlight colour.
    /// </summary>
    public enum UiState
    {
        ENABLED,
        DISABLED,
        SemiTransparent,
        mouseOver,
        Tooltip
    }

    public enum ScreenType
    {
        BLANK_SCREEN,
        TEXT_SCREEN,
        MAIN_MENU,
        story,
        Popup,
        TransparentPopup,
        Cutscene
    }

    public enum StringJustified
    {
        Left,
        Centre
    }

    public enum Event
    {
        pressed
    }

    /// <summary>
    /// Lets a handler stored by Entity.AddEvent receive a typed value through the EventArgs
    /// parameter.
    /// </summary>
    public class EventArgs<T> : System.EventArgs
    {
        public T Val;

        public EventArgs(T val)
        {
            Val = val;
        }
    }
}
