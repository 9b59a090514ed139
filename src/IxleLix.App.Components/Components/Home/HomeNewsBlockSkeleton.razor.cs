using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.Home;

public partial class HomeNewsBlockSkeleton : ComponentBase
{
}
