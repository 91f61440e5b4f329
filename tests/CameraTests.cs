/*
 * Plays a round through Game.Round and Game.Frames, feeding touches and keys into Input, and
 * checks what the camera swipe scripts and the screenshot script leave behind.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class CameraTests
{
    [Fact]
    public void DragTurnsBothCamerasAroundYAndTiltsZWithinTwenty()
    {
        Game.Round(3);
        var cameras = new[] { Game.Find<Swiper>().cam.transform, Game.Find<Swiper1>().cam.transform };
        Touch(TouchPhase.Began, 100, 100);
        for (int i = 0; i < 60; i++)
        {
            Touch(TouchPhase.Moved, 40, 400);
        }
        Touch(TouchPhase.Ended, 40, 400);
        Touch(TouchPhase.Began, 70, 70);
        Touch(TouchPhase.Moved, 70, 70);
        foreach (var camera in cameras)
        {
            // The exact negative angles rely on Transform keeping Euler angles as set, with no
            // wrap into 0 to 360.
            Assert.Equal(0, camera.eulerAngles.x);
            Assert.Equal(-30, camera.eulerAngles.y, 3);
            Assert.Equal(-20, camera.eulerAngles.z);
        }
    }

    static void Touch(TouchPhase phase, float x, float y)
    {
        // Engine.Frame clears touches afterwards, so each call is one frame of one touch.
        Input.touches = new[] { new Touch { phase = phase, position = new Vector2(x, y) } };
        Game.Frames(1);
    }

    [Fact]
    public void ReturnSavesAScreenshotAtTheFirstFreeNumber()
    {
        var previous = Environment.CurrentDirectory;
        // Screenshots land in a fresh temporary folder, and the finally block restores the working
        // directory.
        Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
        try
        {
            // A file already at number 2 must be skipped and left intact, so three Returns are
            // expected to write 1, 3 and 4.
            File.WriteAllText("screenshot2.png", "kept");
            Game.Round(3);
            for (int i = 0; i < 3; i++)
            {
                Input.pressedKeys.Add(KeyCode.Return);
                Game.Frames(1);
            }
            Assert.True(File.Exists("screenshot1.png") && File.Exists("screenshot3.png") && File.Exists("screenshot4.png"));
            Assert.Equal("kept", File.ReadAllText("screenshot2.png"));
        }
        finally
        {
            Environment.CurrentDirectory = previous;
        }
    }
}
