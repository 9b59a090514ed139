namespace IxleLix.App.Components.Resources;

/// <summary>
/// Marker type for the texts in ApplicationResource.resx, read through IStringLocalizer&lt;ApplicationResource&gt;
/// </summary>
public class ApplicationResource
{
}
