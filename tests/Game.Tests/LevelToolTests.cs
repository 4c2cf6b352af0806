/*
 * Tests the level tool during play: selecting a registered locator and dragging its translate,
 * rotate and scale handles with MouseDown, MouseDrag and MouseUp between host mouse moves. It also
 * covers selection by a name registered only later and Alt leaving a drag to the camera. Other
 * tests cover the debug hot-keys with a debug package and the gaze gizmo's lines from an actor's
 * eyes. Dispose turns off the static gizmo and UI-hide flags and returns the pointer to the origin
 * for the next test.
 */
using ALRALIA10_Gizmos;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>The level tool's selection, gizmos and handles; the debug hot-keys; the gaze gizmo.</summary>
    public class LevelToolTests : EngineTest
    {
        public override void Dispose()
        {
            GizmoEditorBase.UseGizmos = false;
            T_F8FE3E1C.s_hideUI = false;
            // A fresh program's pointer is at the origin.
            MousePointer.Position = Vector3.zero;
            MousePointer.Update(1f);
            base.Dispose();
        }

        /// <summary>
        /// The game started with gizmos on (as the tool turns them on), and a locator "Box" ten units ahead of
        /// the camera, registered, with its editor and gizmo built.
        /// </summary>
        private static ALRALIA.T_8F250E48 StartToolWithBox()
        {
            // Gizmos are turned on before the scene is built.
            GizmoEditorBase.UseGizmos = true;
            Program.BuildFirstScene();
            Engine.Frame();
            // The box is enabled and given its gizmo editor, then registered before PostCreate, so
            // selection by name can find it.
            var box = new ALRALIA.T_8F250E48 { nodeName = "Box", uniqueId = "Box", localPosition = new Vector3(0f, 0f, 10f) };
            box.InitEnabled(true);
            box.CreateEditor(typeof(Locator3DGizmo));
            BRAROTOR.DataObjectRegistry.RegisterObject(box);
            box.PostCreate();
            return box;
        }

        /// <summary>Moves the host's mouse and lets the pointer reach it.</summary>
        private static void MouseTo(float x, float y)
        {
            Input.SetMousePosition(new Vector3(x, y, 0f));
            Frames(8);
        }

        /// <summary>Shows the handle (as the tool does) and returns its part at that index (free, X, Y, Z).</summary>
        private static T_AE266B44 ShowHandle(T_5574121B handle, int part)
        {
            handle.gameObject.SetActive(true);
            Engine.Frame();
            return handle.transform.GetChild(part).GetComponent<T_AE266B44>();
        }

        [Fact]
        public void SelectingAnObjectShowsItsGizmoAndDraggingTheMoveHandleMovesItAlongItsAxis()
        {
            ALRALIA.T_8F250E48 box = StartToolWithBox();
            var editor = (Locator3DGizmo)box.m_boundEditor;
            // The gizmo hangs under the box's instance and stays hidden until the gizmoVisible
            // attribute is set.
            Assert.Same(box.Instance.transform, editor.m_gizmo.transform.parent);
            Assert.False(editor.m_gizmo.activeSelf);
            box.SetAttribute("gizmoVisible", true, -1);
            Assert.True(editor.m_gizmo.activeSelf);

            PrototyperClient client = PrototyperClient.s_instance;
            // Selecting by name places the translate handle at the box's position (0, 0, 10).
            Assert.True(client.Select("Box"));
            T_145450CB handle = client.m_translateManipulator;
            Assert.Equal(new Vector3(0f, 0f, 10f), handle.transform.position);

            T_AE266B44 xPart = ShowHandle(handle, 1);
            // Dragging the X part from the screen centre to 100 px right and 50 px up moves the
            // box along x only: y stays 0 and z stays 10 to four places. The instance and gizmo
            // follow it.
            MouseTo(Screen.width / 2f, Screen.height / 2f);
            xPart.MouseDown();
            MouseTo(Screen.width / 2f + 100f, Screen.height / 2f + 50f);
            xPart.MouseDrag();
            Assert.Equal(T_145450CB.DragMode.kDragging, handle.m_dragMode);
            Assert.True(box.localPosition.x > 0.5f);
            Assert.Equal(0f, box.localPosition.y, 4);
            Assert.Equal(10f, box.localPosition.z, 4);
            Assert.Equal(box.localPosition, box.Instance.transform.position);
            Assert.Equal(box.localPosition, editor.m_gizmo.transform.position);

            Vector3 dropped = box.localPosition;
            // Release returns the handle to idle and keeps the dropped position.
            xPart.MouseUp();
            Assert.Equal(T_145450CB.DragMode.kIdle, handle.m_dragMode);
            Assert.Equal(dropped, box.localPosition);
        }

        [Fact]
        public void DraggingTheRotateAndScaleHandlesTurnsAndStretchesTheObjectAndReleaseKeepsTheResult()
        {
            ALRALIA.T_8F250E48 box = StartToolWithBox();
            PrototyperClient client = PrototyperClient.s_instance;
            client.Select("Box");

            // Drag on the Y ring from the centre to 100 px left turns the box to 20° about y, a
            // rate of 0.2° per pixel as this test shows. The instance's rotation follows.
            T_AE266B44 yRing = ShowHandle(client.m_rotateManipulator, 2);
            MouseTo(Screen.width / 2f, Screen.height / 2f);
            yRing.MouseDown();
            yRing.MouseDrag();
            MouseTo(Screen.width / 2f - 100f, Screen.height / 2f);
            yRing.MouseDrag();
            Assert.Equal(20f, box.localRotation.eulerAngles.y, 2);
            Assert.Equal(box.localRotation, box.Instance.transform.rotation);
            yRing.MouseUp();
            Assert.False(client.m_rotateManipulator.m_dragging);

            // Dragging the free scale part 40 px right stretches the box from 1 to 11 on every
            // axis. The handle part stretches with it during the drag and returns to one on
            // release, while the box keeps 11.
            T_AE266B44 free = ShowHandle(client.m_scaleManipulator, 0);
            MouseTo(Screen.width / 2f, Screen.height / 2f);
            free.MouseDown();
            MouseTo(Screen.width / 2f + 40f, Screen.height / 2f);
            free.MouseDrag();
            Assert.Equal(new Vector3(11f, 11f, 11f), box.localScale);
            Assert.Equal(new Vector3(11f, 11f, 11f), client.m_scaleManipulator.transform.GetChild(0).localScale);
            free.MouseUp();
            Assert.Equal(Vector3.one, client.m_scaleManipulator.transform.GetChild(0).localScale);
            Assert.Equal(new Vector3(11f, 11f, 11f), box.localScale);
            Assert.Equal(box.localScale, box.Instance.transform.localScale);
        }

        [Fact]
        public void ANameNotYetRegisteredIsSelectedOnceItIsAndAltHeldLeavesTheHandlesToTheCamera()
        {
            GizmoEditorBase.UseGizmos = true;
            Program.BuildFirstScene();
            Engine.Frame();
            PrototyperClient client = PrototyperClient.s_instance;
            // Select fails for an unknown name. Creating the object alone does not select it; once
            // it is registered, the next frame selects it.
            Assert.False(client.Select("Box"));
            var box = new ALRALIA.T_8F250E48 { nodeName = "Box", uniqueId = "Box", localPosition = new Vector3(0f, 0f, 10f) };
            box.CreateEditor(typeof(Locator3DGizmo));
            box.PostCreate();
            Engine.Frame();
            Assert.Null(client.GetSelectedObject());
            BRAROTOR.DataObjectRegistry.RegisterObject(box);
            Engine.Frame();
            Assert.Same(box, client.GetSelectedObject());

            T_AE266B44 xPart = ShowHandle(client.m_translateManipulator, 1);
            MouseTo(Screen.width / 2f, Screen.height / 2f);
            xPart.MouseDown();
            // With Alt held, the drag leaves the box at (0, 0, 10).
            Input.Hold(KeyCode.LeftAlt);
            MouseTo(Screen.width / 2f + 100f, Screen.height / 2f);
            xPart.MouseDrag();
            Assert.Equal(new Vector3(0f, 0f, 10f), box.localPosition);
        }

        [Fact]
        public void WithADebugPackageTheHotKeysOpenTheDebugAndInfoWindowsToggleTheFrameCounterAndHideTheUI()
        {
            Program.BuildFirstScene();
            Engine.Frame();
            GameManager game = GameManager.Instance;
            // A follow camera and the cached free-roam window are set up, the debug package is
            // turned on and defaults restored, then the debug UI is built.
            Camera.main.gameObject.AddComponent<FollowCamera>();
            WindowManager.Singleton.CacheWindow("FreeRoamWindow");
            game.HasDebugPackage = true;
            game.m_inputManager.RestoreDefaults();
            game.SetupDebugUI();
            Frames(1);

            // BackQuote opens the debug window, enters debug mode and blocks the camera; a second
            // press closes the window and unblocks the camera.
            Input.Press(KeyCode.BackQuote);
            Frames(2);
            Assert.True(WindowManager.Singleton.IsWindowOpen("DebugWindow"));
            Assert.True(game.m_gameModeManager.isDebug);
            Assert.True(game.m_followCamera.m_isInteractionBlocked);
            Input.Press(KeyCode.BackQuote);
            Frames(2);
            Assert.False(WindowManager.Singleton.IsWindowOpen("DebugWindow"));
            Assert.False(game.m_followCamera.m_isInteractionBlocked);

            // Y opens the info window, F6 enables the frame counter's ProfileUtil, and Delete
            // hides the UI root and sets the static hide flag.
            Input.Press(KeyCode.Y);
            Frames(2);
            Assert.True(WindowManager.Singleton.IsWindowOpen("STInfoWindow"));

            Assert.False(game.GetComponent<ProfileUtil>().enabled);
            Input.Press(KeyCode.F6);
            Frames(2);
            Assert.True(game.GetComponent<ProfileUtil>().enabled);

            Input.Press(KeyCode.Delete);
            Frames(2);
            Assert.False(UIController.Singleton.m_root.activeSelf);
            Assert.True(T_F8FE3E1C.s_hideUI);
        }

        [Fact]
        public void TheGazeGizmoDrawsALineFromEachEyeOfTheActorToWhereItLooks()
        {
            Program.BuildFirstScene();
            // A TimelineManager is added before the first frame, alongside the scene.
            new GameObject("Timelines").AddComponent<TimelineManager>();
            Engine.Frame();
            // The model's Reference child holds LeftEye and RightEye at x = -0.1 and 0.1, height
            // 1.6.
            var model = new GameObject("AnnModel");
            var reference = new GameObject("Reference");
            reference.transform.SetParent(model.transform, false);
            foreach (float x in new[] { -0.1f, 0.1f })
            {
                var eye = new GameObject(x < 0 ? "LeftEye" : "RightEye");
                eye.transform.SetParent(reference.transform, false);
                eye.transform.localPosition = new Vector3(x, 1.6f, 0f);
            }
            var door = new ALRALIA.T_8F250E48 { nodeName = "Door", localPosition = new Vector3(0f, 1f, 5f) };
            door.PostCreate();
            // The door is at (0, 1, 5) and the look offset adds (0, 0.5, 0), so each eye's line
            // should end at (0, 1.5, 5).
            var look = new ALRALIA.T_42CF4D9A { target = door, duration = 10f, offset = new Vector3(0f, 0.5f, 0f) };
            var ann = new ALRALIA.T_FD77464D
            {
                nodeName = "Ann", gizmoVisible = true, currentLookAtEvent = look,
                actor = new ALRALIA.T_84CA9E43 { m_prefabAsset = new BRAROTOR.T_1FCDEA54 { m_asset = model } },
            };
            ann.InitEnabled(true);
            ann.CreateEditor(typeof(ActorGizmo));
            ann.PostCreate();
            var gaze = new GameObject("Gaze").AddComponent<DebugObjectGazeGizmo>();
            gaze.BindToObject((ActorGizmo)ann.m_boundEditor);

            DebugObjects.Singleton.RenderAll();
            // One line per eye, each starting at that eye since the model sits at the origin.
            Assert.Equal(2, DebugRender.Lines.Count);
            Assert.Equal(new Vector3(-0.1f, 1.6f, 0f), DebugRender.Lines[0].start);
            Assert.Equal(new Vector3(0.1f, 1.6f, 0f), DebugRender.Lines[1].start);
            Assert.All(DebugRender.Lines, line => Assert.Equal(new Vector3(0f, 1.5f, 5f), line.end));

            // Disabling the look event leaves nothing drawn.
            look.enabled = false;
            DebugObjects.Singleton.RenderAll();
            Assert.Empty(DebugRender.Lines);
        }
    }
}
