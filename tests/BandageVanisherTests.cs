/*
 * Starts the stub game once with one mod folder, four levels above the test output directory, and
 * captures everything written to the console during that start. The tests then check that the mod
 * logged hooks on its three draw targets and that none of the three stub draw lines appeared.
 */
using System;
using System.IO;
using RimWorld;
using Verse;
using Xunit;

public class BandageVanisherTests
{
    // The game's start, run once: loads the mod from Assemblies/ and draws one pawn.
    static readonly string Output = Start();

    static string Start()
    {
        var output = new StringWriter();
        // Set before Main so the mod's startup log lines and the draw lines both land in this
        // writer.
        Console.SetOut(output);
        Game.Main(new[] { Path.Combine(AppContext.BaseDirectory, "../../../..") });
        return output.ToString();
    }

    [Fact]
    public void LoadHooksAllThreeTargets()
    {
        Assert.Contains("[Bandage Patch] Hooked PawnRenderNodeWorker_OverlayWounds.CanDrawNow", Output);
        Assert.Contains("[Bandage Patch] Hooked PawnOverlayDrawer.DrawWounds", Output);
        Assert.Contains("[Bandage Patch] Hooked Verse.PawnHeadOverlays:DrawHeadOverlays", Output);
        Assert.Contains("[Bandage Patch] Absolute Authority Visual Integrity — ACTIVE.", Output);
    }

    [Fact]
    public void WoundNodeCannotDraw()
    {
        Assert.False(new PawnRenderNodeWorker_OverlayWounds().CanDrawNow());
        Assert.DoesNotContain("Drew wound node", Output);
    }

    [Fact]
    public void DrawWoundsIsSkipped() => Assert.DoesNotContain("Drew wounds", Output);

    [Fact]
    public void DrawHeadOverlaysIsSkipped() => Assert.DoesNotContain("Drew head overlays", Output);
}
