/*
 * Spawns the saved level and places the bike at its start point. Awake also records the local pose
 * of the body, both forks and both wheels. RestartFromCheckpoint uses those poses to put the bike
 * back together at the last checkpoint. It also restarts the timer, clears the controller's static
 * crash flags and retargets the follow camera.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;


public class Level_Manager : MonoBehaviour {

    public GameObject Bike;
    
    public List<GameObject> Levels = new List<GameObject>();

    public List <Transform> StartPoint = new List<Transform> ();
    
    public Timer T;
    
    public int TotalCoins;

    public int SelectedLevel;
    public int DefaultLevel;
    
    /// <summary>
    /// Must be set before RestartFromCheckpoint runs; GameManager offers that restart only when it
    /// is non-null.
    /// </summary>
    public Transform lastCheckPoint;

    

    Motorcycle_Controller MCC;
    
    Vector3 bodyPos, bodyEuler, FFPos, FFEuler, RFPos, RFEuler, FWPos, FWEuler, RWPos, RWEuler; 
	
    
    void Awake()
    {

        MCC = Bike.GetComponent <Motorcycle_Controller>();


        bodyPos = MCC.body.transform.localPosition; 
        bodyEuler = MCC.body.transform.localEulerAngles;
        FFPos = MCC.frontFork.transform.localPosition;
        FFEuler = MCC.frontFork.transform.localEulerAngles;
        RFPos = MCC.rearFork.transform.localPosition;
        RFEuler = MCC.rearFork.transform.localEulerAngles;
        FWPos = MCC.frontWheel.transform.localPosition;
        FWEuler = MCC.frontWheel.transform.localEulerAngles;
        RWPos = MCC.rearWheel.transform.localPosition;
        RWEuler = MCC.rearWheel.transform.localEulerAngles;



        // SelectedLevel is 1-based, so level 3 uses Levels[2] and StartPoint[2]; both lists need
        // an entry for every level the menu can select.
        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel" , DefaultLevel);

        Instantiate(Levels[SelectedLevel - 1]);
        Bike.transform.position = StartPoint[SelectedLevel - 1].position;
        Bike.transform.eulerAngles = StartPoint[SelectedLevel - 1].eulerAngles;
    }





    public void RestartFromCheckpoint()
    {
           T.Start_Timer(); 

           
           // The parts are made kinematic while their poses are written, then handed back to
           // physics once all five are in place.
           MCC.body.isKinematic = true;

           
           MCC.frontFork.isKinematic = true;
           MCC.rearFork.isKinematic = true;

           MCC.frontWheel.isKinematic = true;
           MCC.rearWheel.isKinematic = true;

           
           
           MCC.body.transform.localPosition = bodyPos; 
           MCC.body.transform.localEulerAngles = bodyEuler;
           
           MCC.frontFork.transform.localPosition = FFPos;
           MCC.frontFork.transform.localEulerAngles = FFEuler;
           
           MCC.rearFork.transform.localPosition = RFPos;
           MCC.rearFork.transform.localEulerAngles = RFEuler;
           
           MCC.frontWheel.transform.localPosition = FWPos;
           MCC.frontWheel.transform.localEulerAngles = FWEuler;
           
           MCC.rearWheel.transform.localPosition = RWPos;
           MCC.rearWheel.transform.localEulerAngles = RWEuler;


           
           MCC.body.isKinematic = false;

           
           MCC.frontFork.isKinematic = false;
           MCC.rearFork.isKinematic = false;

           MCC.frontWheel.isKinematic = false;
           MCC.rearWheel.isKinematic = false;


           Motorcycle_Controller.isControllable = true;
           Motorcycle_Controller.crash = false;
           Motorcycle_Controller.crashed = false;

           MCC.rearWheel.GetComponent <Rigidbody>().freezeRotation = false;


           // Parts are reset in local space first, so moving the bike root then carries the whole
           // assembly to the checkpoint.
           Bike.transform.position = lastCheckPoint.position;
            
           Camera.main.GetComponent <SmoothFollow>().target = MCC.body.transform;
    }


}
