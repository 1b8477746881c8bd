/*
 * Checks road building through the log that the roads scene writes, and through direct calls. The
 * first test reads the crossing's union type, its four cross sections, their street ends in order,
 * an end union, a skipped unknown type and the crossroads mesh. The second pins down how
 * AngleClamp treats negative angles. The third builds a crossroads node whose fourth road is null
 * and checks, from the manager counts taken before and after, that the layout adds nothing.
 */
using telnoVik;
using UnityEngine;
using Xunit;

public class RoadTests
{
    [Fact]
    public void BuilderLaysOutTheCrossingFromItsRoads()
    {
        string output = new Game("roads").Output.ToString();
        Assert.Contains("road node Crossing: RoadUnionCross", output);
        // The four sections sit 10 units from the origin, going N, W, S, E, and each angle is
        // about π/2 more than the one before (−1.57, 0, 1.57, 3.14).
        Assert.Contains("road node Crossing: cross section 1 at (0.00, 0.00, 10.00) angle -1.57", output);
        Assert.Contains("road node Crossing: cross section 2 at (-10.00, 0.00, 0.00) angle 0.00", output);
        Assert.Contains("road node Crossing: cross section 3 at (0.00, 0.00, -10.00) angle 1.57", output);
        Assert.Contains("road node Crossing: cross section 4 at (10.00, 0.00, 0.00) angle 3.14", output);
        // Carriage returns are stripped so the check does not depend on line endings, and the four
        // street ends must appear one after another in this order.
        Assert.Contains("road node Crossing: street end Crossing -> N\nroad node Crossing: street end Crossing -> W\n"
            + "road node Crossing: street end Crossing -> S\nroad node Crossing: street end Crossing -> E", output.Replace("\r", ""));
        Assert.Contains("road node E: RoadUnionEnd", output);
        // An unknown type is logged and skipped, and the rest of the roads are still built.
        Assert.Contains("road node Odd: no union for type 99, skipped", output);
        Assert.Contains("road mesh Crossing: crossroads of 4 cross sections", output);
    }

    [Fact]
    public void AngleClampAddsUpToTwoTurnsToNegativeAngles()
    {
        Assert.Equal(1f, RoadUnionHelper.AngleClamp(1f));
        // A precision of 4 decimal places absorbs float rounding: −1 becomes 2π − 1.
        Assert.Equal(2f * Mathf.PI - 1f, RoadUnionHelper.AngleClamp(-1f), 4);
        // Only two turns are added, so −5π + 4π gives −π, which is still negative.
        Assert.Equal(-Mathf.PI, RoadUnionHelper.AngleClamp(-5f * Mathf.PI), 4);
    }

    [Fact]
    public void CrossroadsWithARoadMissingLaysOutNothing()
    {
        // Loading the scene creates the managers and the RoadBuilder that the layout call below
        // needs.
        new Game("roads");
        RoadNetworkNode node = new GameObject("Three").AddComponent<RoadNetworkNode>();
        node.Details.Roads = new[] { Game.Find<RoadNetworkNode>(), Game.Find<RoadNetworkNode>(), Game.Find<RoadNetworkNode>(), null };
        // The counts are taken first so the assertions compare before and after, whatever the
        // scene itself created.
        int sections = IntersectionManager.Instance.LinkedIntersections.Count;
        int ends = StreetManager.Instance.StreetEnds.Count;
        new RoadUnionCross(node).CreateLayout(Game.Find<RoadBuilder>());
        Assert.Equal(sections, IntersectionManager.Instance.LinkedIntersections.Count);
        Assert.Equal(ends, StreetManager.Instance.StreetEnds.Count);
    }
}
