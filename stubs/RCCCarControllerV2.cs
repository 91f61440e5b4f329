// Stand-in for the car-physics asset's controller: the asset is not rebuilt, and the game's
// scripts use only its engine sound.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
    public AudioSource engineSoundOn;
}
