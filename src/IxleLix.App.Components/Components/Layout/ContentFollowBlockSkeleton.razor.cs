using Microsoft.AspNetCore.Components;

namespace IxleLix.App.Components.Components.Layout
{
    public partial class ContentFollowBlockSkeleton : ComponentBase
    {
    }
}
