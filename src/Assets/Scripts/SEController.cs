/*
 * Plays one sound effect at a time through the AudioSource on the object that last ran Awake, held
 * in a static field so the static methods can reach it. FadeOutSE and FadeInSE pick a clip by name
 * from SoundController.Instance.SE and start it, and Update then ramps the volume after an
 * optional delay. LoopSE plays a clip on repeat, and SEend stops and clears it. Starting one fade
 * turns the other off, since both share currentTime and delayTime.
 */
using UnityEngine;

/// <summary>
/// フェードアウト
/// スタート時の値：１、エンド時の値：0
/// SEName = 「”」に入れる名前
/// EndTime = 出力終了（音を消す）までの時間
/// delayTime = 遅らせる時間 1
/// 中断したい場合のコード = SEController.SEend()
/// </summary>



public class SEController : MonoBehaviour
{
    /// <summary>
    /// Points at the last SEController to wake up; the static methods need one to exist in the
    /// scene first.
    /// </summary>
    private static GameObject obj;
    private AudioSource SEsource;

    private float endTime;
    private float currentTime = 0;
    private float delayTime = 0;

    private float fadeTime;

    private bool FadeStart = false;
    private bool FadeInStart = false;



    void Awake()
    {
        obj = this.gameObject;
        obj.GetComponent<SEController>().SEsource = this.gameObject.GetComponent<AudioSource>();
    }

    public static void FadeOutSE(string _name,float _endTime, float _delayTime)
    {



        for (int i = 0; i < SoundController.Instance.SE.Length; i++)
        {
            // The last clip whose name matches wins; if none matches, the previously set clip is
            // played.
            if (SoundController.Instance.SE[i] != null && SoundController.Instance.SE[i].name == _name)
            {
                obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
            }
        }



        obj.GetComponent<SEController>().endTime = _endTime;

        obj.GetComponent<SEController>().SEsource.Play();

        obj.GetComponent<SEController>().currentTime = 0;
        obj.GetComponent<SEController>().delayTime = _delayTime;
        obj.GetComponent<SEController>().FadeStart = true;
        obj.GetComponent<SEController>().FadeInStart = false;
        obj.GetComponent<SEController>().SEsource.loop = false;


        // A fade out always starts from full volume.
        obj.GetComponent<SEController>().SEsource.volume = 1;
    }


    public static void FadeOutSE(string _name,float _endTime)
    {

        FadeOutSE(_name, _endTime, 0);

    }



    public static void FadeInSE(string _name, float _fadeTime)
    {
        FadeInSE(_name, _fadeTime, 0);
    }

    public static void FadeInSE(string _name, float _fadeTime, float _delayTime)
    {
       


        for (int i = 0; i < SoundController.Instance.SE.Length; i++)
        {
            if (SoundController.Instance.SE[i] != null && SoundController.Instance.SE[i].name == _name)
            {
                obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
            }
        }



        obj.GetComponent<SEController>().fadeTime = _fadeTime;

        obj.GetComponent<SEController>().SEsource.Play();

        obj.GetComponent<SEController>().currentTime = 0;
        obj.GetComponent<SEController>().delayTime = _delayTime;
        obj.GetComponent<SEController>().FadeInStart = true;
        obj.GetComponent<SEController>().FadeStart = false;
        obj.GetComponent<SEController>().SEsource.loop = false;


        // A fade in starts silent, and Update raises the volume to 1.
        obj.GetComponent<SEController>().SEsource.volume = 0;
    }




    public static void LoopSE(string _name, float _volume)
    {


        // When a looping clip is already set, only the volume changes and _name is ignored; a new
        // clip starts only when no clip is set or the current one is not looping.
        if (obj.GetComponent<SEController>().SEsource.clip == null || !obj.GetComponent<SEController>().SEsource.loop)
        {

            for (int i = 0; i < SoundController.Instance.SE.Length; i++)
            {


                if (SoundController.Instance.SE[i] != null && SoundController.Instance.SE[i].name == _name)
                {
                    obj.GetComponent<SEController>().SEsource.clip = SoundController.Instance.SE[i];
                }
            }
            obj.GetComponent<SEController>().SEsource.volume = _volume;
            obj.GetComponent<SEController>().SEsource.loop = true;
            obj.GetComponent<SEController>().FadeStart = false;
            obj.GetComponent<SEController>().FadeInStart = false;
            obj.GetComponent<SEController>().SEsource.Play();

        }
        else
        {
            obj.GetComponent<SEController>().SEsource.volume = _volume;
        }

    }



    public static void SEend()
    {
        obj.GetComponent<SEController>().SEsource.Stop();
        // Clearing the clip lets the next LoopSE call start a new clip.
        obj.GetComponent<SEController>().SEsource.clip = null;
        obj.GetComponent<SEController>().FadeStart = false;
        obj.GetComponent<SEController>().FadeInStart = false;

    }


    void Update()
    {


        if (FadeStart)
        {

            // The delay counts down first, and the volume stays at its start value until the delay
            // reaches zero.
            if (delayTime > 0f)
            {
                delayTime -= Time.deltaTime;
            }
            else
            {
                currentTime += Time.deltaTime;
                // Clamping makes currentTime reach endTime exactly, so the equality check below
                // ends the fade. Example: an endTime of 2 gives volume 0.5 after 1 second and 0 at
                // 2 seconds, and then SEend stops the sound.
                if (currentTime > endTime) currentTime = endTime;

                SEsource.volume = Mathf.Lerp(1f, 0f,currentTime / endTime);




                if (currentTime == endTime)
                {
                    FadeStart = false;
                    SEend();


                }
            }
        }




        if (FadeInStart)
        {

            if (delayTime > 0f)
            {
                delayTime -= Time.deltaTime;
            }
            else
            {
                currentTime += Time.deltaTime;
                if (currentTime > fadeTime) currentTime = fadeTime;




                // Example: a fadeTime of 4 gives volume 0.25 after 1 second; when the fade ends,
                // the clip keeps playing at full volume.
                SEsource.volume = Mathf.Lerp(0f, 1f, currentTime / fadeTime);


                if (currentTime == fadeTime)
                {
                    FadeInStart = false;




                }
            }
        }







    }
}
