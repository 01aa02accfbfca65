/*
 * Holds the BGM and SE volume levels and a mute flag; Init restores the defaults.
 */
using UnityEngine;

public class SoundVolume
{
	public float BGM = 1.0f;
	public float SE = 1.0f;
	public bool Mute = false;

    public void Init()
    {
        this.BGM = 1.0f;
        this.SE = 1.0f;
        this.Mute = false;
    }

}
