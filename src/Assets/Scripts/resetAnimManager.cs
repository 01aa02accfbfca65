/*
 * setDef sets the Animator's animStart flag back to false.
 */
using UnityEngine;

public class resetAnimManager : MonoBehaviour {

    public place16 place16src;

    //アニメーションファイルのstateをもとに戻す
    public void setDef() {
        GetComponent<Animator>().SetBool("animStart", false);
    }

}
