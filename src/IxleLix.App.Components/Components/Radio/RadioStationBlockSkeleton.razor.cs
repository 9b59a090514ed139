namespace IxleLix.App.Components.Components.Radio;

public partial class RadioStationBlockSkeleton
{}
