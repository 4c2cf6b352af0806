/*
 * Runs the level tool and the debug keys through the host's console commands, reaching free roam
 * with FreeRoamHostTests.ToFreeRoam. Dispose turns GizmoEditorBase.UseGizmos back off because the
 * flag is static and one test turns it on.
 */
using System.IO;
using ALRALIA10_Gizmos;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The level tool driven by the host's editor commands, and the debug keys behind a Debug package.</summary>
    public class LevelToolHostTests : LevelTest
    {
        public override void Dispose()
        {
            GizmoEditorBase.UseGizmos = false;
            base.Dispose();
        }

        [Fact]
        public void InTheToolTheSelectedDoorsTranslateHandleMovesItAlongX()
        {
            GizmoEditorBase.UseGizmos = true; // as --tool sets it
            FreeRoamHostTests.ToFreeRoam();
            Transform door = GameObject.Find("Door").transform;
            Program.Run("mouse 960 540");
            Program.Run("select Door");
            Program.Run("tool translate");
            Transform handle = GameObject.Find("PrototyperClient/TranslateManipulator").transform;
            Assert.Equal(door.position, handle.position);

            // The pointer's move, taken at the door's depth; only its X part moves the door.
            float depth = Camera.main.WorldToScreenPoint(door.position).z;
            // Both screen points use the door's depth, so their world difference is the move the
            // drag from (960, 540) to (1060, 500) makes in the door's plane.
            Vector3 moved = Camera.main.ScreenToWorldPoint(new Vector3(1060f, 500f, depth)) - Camera.main.ScreenToWorldPoint(new Vector3(960f, 540f, depth));
            Program.Run("drag PrototyperClient/TranslateManipulator/X 1060 500");
            Assert.True(moved.x > 0.1f);
            Assert.Equal(moved.x, door.position.x, 3);
            // Y and Z keep the door's values of 0 and 3, and the handle follows the door.
            Assert.Equal((0f, 3f), (door.position.y, door.position.z));
            Assert.Equal(door.position, handle.position);
        }

        [Fact]
        public void WithADebugPackageBackQuoteAndYOpenAndCloseTheDebugAndInfoWindows()
        {
            // CopyData gives a writable copy of the data. An empty debug manifest plus a Manifest
            // prefab whose DlcType is Debug make the game see a Debug package, and only then do
            // BackQuote and Y toggle the windows.
            string data = CopyData();
            Directory.CreateDirectory(Path.Combine(data, "DLC/Debug"));
            File.WriteAllText(Path.Combine(data, "DLC/Debug/debug_manifest.bytes"), "");
            File.WriteAllText(Path.Combine(data, "DLC/Debug/Manifest.prefab.json"),
                "{\"name\": \"Manifest\", \"components\": [{\"type\": \"DLCManifest\", \"fields\": {\"m_appID\": 700099, \"m_DLCPackageInfo\": {\"DlcType\": \"Debug\"}}}]}");
            FreeRoamHostTests.ToFreeRoam();

            Program.Run("key BackQuote");
            Assert.True(WindowManager.Singleton.IsWindowOpen("DebugWindow"));
            Program.Run("key BackQuote");
            Assert.False(WindowManager.Singleton.IsWindowOpen("DebugWindow"));
            Program.Run("key Y");
            Assert.True(WindowManager.Singleton.IsWindowOpen("STInfoWindow"));
            Program.Run("key Y");
            Assert.False(WindowManager.Singleton.IsWindowOpen("STInfoWindow"));
        }
    }
}
