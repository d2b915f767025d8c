/*
 * Handles the rider body's trigger contacts. Touching a Finish-tagged object ends the run, a
 * Checkpoint-tagged one records the respawn point, and names containing "skull" or "Skull" are
 * ignored. Anything else except ContainerThru counts as a crash and plays sounds. The static
 * finish flag and Motorcycle_Controller.crash stop a second finish or crash from being handled.
 */
using UnityEngine;

public class BodyTrigger : MonoBehaviour
{

    public static bool finish = false;
    public AudioClip hitSound;
    public AudioClip oohCrowdSound;
    AudioSource hitSC;
    AudioSource oohCrowdSC;

    void Start()
    {

        // Static fields keep their values across scene reloads, so the flag is reset here.
        finish = false;

        // Ignores contacts between this collider and the parent's collider.
        Physics.IgnoreCollision(GetComponent<Collider>(), transform.parent.GetComponent<Collider>());
        hitSC = gameObject.AddComponent<AudioSource>();
        oohCrowdSC = gameObject.AddComponent<AudioSource>();
        hitSC.playOnAwake = false;
        oohCrowdSC.playOnAwake = false;
        hitSC.rolloffMode = AudioRolloffMode.Linear;
        oohCrowdSC.rolloffMode = AudioRolloffMode.Linear;
        hitSC.clip = hitSound;
        oohCrowdSC.clip = oohCrowdSound;
    }

    void OnTriggerEnter(Collider obj)
    {
        // A Finish contact after a crash matches no branch below and does nothing.
        if (obj.gameObject.tag == "Finish" && !Motorcycle_Controller.crash)
        {
            finish = true;
            Motorcycle_Controller.isControllable = false;
            Motorcycle_Controller MC_C = transform.root.GetComponent<Motorcycle_Controller>();
            MC_C.rearWheel.GetComponent<Rigidbody>().freezeRotation = true;
            Camera.main.GetComponent<GameManager>().OnFinish();
        }
        else if (obj.name.Contains("skull") || obj.name.Contains("Skull"))
        {

        }
        else if (obj.gameObject.tag == "Checkpoint")
        {
            Camera.main.GetComponent<Level_Manager>().lastCheckPoint = obj.transform;
            obj.GetComponent<Checkpoint>().OnCrossed();
        }
        else if (!finish && !Motorcycle_Controller.crash && obj.name != "ContainerThru")
        {
            // Crash is set before the sounds and the GameManager call, so later contacts skip this
            // branch.
            Motorcycle_Controller.crash = true;
            hitSC.Play();
            oohCrowdSC.Play();
            Camera.main.GetComponent<GameManager>().OnCrash();
        }
    }
}
