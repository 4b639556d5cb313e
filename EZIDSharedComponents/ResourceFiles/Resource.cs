namespace EZIDSharedComponents.ResourceFiles
{
    /// <summary>
    /// Marker type for IStringLocalizer&lt;Resource&gt;. No resource file is compiled for it, so the
    /// localizer returns each key as its own text.
    /// </summary>
    public class Resource
    {
    }
}
