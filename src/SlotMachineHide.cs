/*
 * A Unity component that only holds references to a background sprite and audio sources.
 */
using System.Collections.Generic;
using UnityEngine;

public class SlotMachineHide : MonoBehaviour
{
    public UISprite Background;

    public AudioSource TicSound;
    public AudioSource TwinkleSound;
    public List<AudioSource> TicSoundList = new List<AudioSource>();
}
