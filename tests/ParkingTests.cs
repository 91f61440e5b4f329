/*
 * Moves the player car by setting its position directly, then lets frames pass so the parking
 * checks run, and reads the slider, score and dialogs. The positions used put the car on the first
 * spot at (0, 1.5, 40) and on the next one at (20, 1.5, 80).
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ParkingTests
{
    [Fact]
    public void ParkingEachSpotInTurnCompletesTheLevel()
    {
        var ui = Game.Round(3);
        var parking = Game.Player.GetComponent<ParkingScript>();
        var slider = parking.parkslider.GetComponent<Slider>();
        Game.Player.transform.position = new Vector3(0, 1.5f, 40);
        // Ten frames on the spot leave the slider at 50, half full. After the car leaves, the
        // slider is hidden and reads 100.
        Game.Frames(10);
        Assert.True(parking.parkslider.activeSelf);
        Assert.Equal(50, slider.value);
        Game.Player.transform.position = new Vector3(0, 1.5f, 30);
        Game.Frames(1);
        Assert.False(parking.parkslider.activeSelf);
        Assert.Equal(100, slider.value);

        Game.Player.transform.position = new Vector3(0, 1.5f, 40);
        // Twenty frames on the spot complete it: 1000 points, the car made kinematic and the
        // objective dialog shown. Five more frames add nothing.
        Game.Frames(20);
        Assert.Equal(1000, ui.Score);
        Assert.True(Game.Player.GetComponent<Rigidbody>().isKinematic && parking.anim.GetBool("Exit"));
        Assert.False(ui.UIExtras[0].activeSelf || parking.carcanvas.activeSelf);
        Game.Frames(5);
        Assert.Equal(1000, ui.Score);
        parking.ObjectiveOK();
        Game.Frames(1);
        // ObjectiveOK destroys the first spot, makes the second the active one and frees the car.
        Assert.Same(parking.parkings[1], GameObject.FindGameObjectWithTag("Parking"));
        Assert.True(parking.parkings[0] == null);
        Assert.False(Game.Player.GetComponent<Rigidbody>().isKinematic || parking.anim.GetBool("Exit"));

        Game.Player.transform.position = new Vector3(20, 1.5f, 80);
        Game.Frames(20);
        Assert.False(parking.anim.GetBool("Exit"));
        // The last spot opens no objective dialog. The success dialog opens between 139 and 141
        // frames after the car arrives, with 2000 points for the two spots.
        Game.Frames(119);
        Assert.False(ui.sucessDiaAnim.GetBool("Exit"));
        Game.Frames(2);
        Assert.True(ui.sucessDiaAnim.GetBool("Exit"));
        Assert.Equal(2000, ui.Score);
    }

    [Fact]
    public void SuccessRaisesTheProgressNeverLowersItAndAddsTheScore()
    {
        var ui = Game.Round(5);
        PlayerPrefs.SetInt("TotalEarning", 500);
        ui.ScorePlus();
        ui.DiaLogSuccess();
        Assert.True(ui.sucessDiaAnim.GetBool("Exit"));
        // Finishing level 5 stores progress 3, so button 3 opens and button 4 stays locked. The
        // 700 is the earlier 500 plus this round's score.
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
        Assert.Equal(700, PlayerPrefs.GetInt("TotalEarning"));
        ui.BtnLevels();
        Game.Frames(1);
        var selection = Game.Find<LevelSelection>();
        Assert.True(selection.levels[3].interactable);
        Assert.False(selection.levels[4].interactable);

        selection.OpenLevel(3);
        Game.Frames(21);
        Game.Find<InGameUI>().StartOk();
        Game.Find<InGameUI>().DiaLogSuccess();
        // Winning level 3 afterwards leaves the progress at 3 instead of lowering it.
        Assert.Equal(3, PlayerPrefs.GetInt("unlockLevel"));
    }

    [Fact]
    public void ArrowFacesTheCurrentSpotAndKeepsStillWithoutOne()
    {
        Game.Round(3);
        var arrow = Game.Find<LookAtTarget>().transform;
        Game.Player.transform.position = new Vector3(40, 1.5f, 40);
        Game.Frames(1);
        // From x 40 the spot lies toward negative x, so the arrow's yaw is -90. With no active
        // spot, the arrow keeps its last angle.
        Assert.Equal(-90, arrow.eulerAngles.y, 3);
        GameObject.FindGameObjectWithTag("Parking").SetActive(false);
        Game.Player.transform.position = new Vector3(0, 1.5f, 0);
        Game.Frames(1);
        Assert.Equal(-90, arrow.eulerAngles.y, 3);
    }
}
