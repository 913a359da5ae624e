// Stand-in for the game's main assembly: it loads mods and draws one pawn, nothing more.
using System;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Verse
{
    [AttributeUsage(AttributeTargets.Class)]
    public class StaticConstructorOnStartupAttribute : Attribute { }

    public static class Log
    {
        public static void Message(string text) => Console.WriteLine(text);
        public static void Error(string text) => Console.Error.WriteLine(text);
    }

    public class PawnHeadOverlays
    {
        public virtual void DrawHeadOverlays() => Console.WriteLine("Drew head overlays");
    }

    public class PawnOverlayDrawer
    {
        public virtual void DrawWounds() => Console.WriteLine("Drew wounds");
    }

    public class PawnRenderNodeWorker_OverlayWounds
    {
        public virtual bool CanDrawNow() => true;
    }
}

namespace RimWorld
{
    using Verse;

    public static class Game
    {
        /// <summary>
        /// Unlike the real game, which is a Unity player, this takes mod folders as arguments and
        /// only runs the static constructors of marked types in their Assemblies DLLs before
        /// drawing.
        /// </summary>
        public static void Main(string[] modFolders)
        {
            foreach (string folder in modFolders)
                foreach (string dll in Directory.GetFiles(Path.Combine(folder, "Assemblies"), "*.dll"))
                    foreach (Type type in Assembly.LoadFrom(dll).GetTypes())
                        if (type.IsDefined(typeof(StaticConstructorOnStartupAttribute), false))
                            RuntimeHelpers.RunClassConstructor(type.TypeHandle);
            DrawPawn();
        }

        static void DrawPawn()
        {
            if (new PawnRenderNodeWorker_OverlayWounds().CanDrawNow())
                Console.WriteLine("Drew wound node");
            new PawnOverlayDrawer().DrawWounds();
            new PawnHeadOverlays().DrawHeadOverlays();
        }
    }
}
