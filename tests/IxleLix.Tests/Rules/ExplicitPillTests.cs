/*
 * Renders the explicit pill for each type its callers pass and checks for the Explicit label and a
 * matching tooltip title.
 */
using IxleLix.App.Components.Components.Pills;
using IxleLix.Shared;

namespace IxleLix.Tests.Rules;

public class ExplicitPillTests : BunitContext
{
    [Theory]
    [InlineData(ExplicitPillType.Short, "Episodes of this show")]
    [InlineData(ExplicitPillType.Isolated, "This episode")]
    [InlineData(ExplicitPillType.Chapter, "This track")]
    public void ExplainsEveryTypeItsCallersPass(ExplicitPillType type, string information)
    {
        var pill = Render<ExplicitPill>(p => p.Add(x => x.Type, type));

        Assert.Contains("Explicit", pill.Markup);
        // StartsWith lets the tooltip title carry more text after the fixed opening that names
        // what is explicit.
        Assert.StartsWith(information, pill.Find(".e-tooltip").GetAttribute("title"));
    }
}
