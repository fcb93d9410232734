/*
 * Keeps one scene-surviving store of body parts. AddPardToProcessing queues Rigidbody objects.
 * When a second copy of this component wakes, that copy destroys itself and calls OnRestart on the
 * kept instance. OnRestart moves the queued parts into a 12-slot ring and sets their shadows.
 * CleanAndDestroy removes everything.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Rendering;

public class Corpses : MonoBehaviour {
	public static Corpses instance = null;

	public GameObject[] bodyParts;
	public List<Rigidbody> tempParts;

	int index = 0;

    void Awake () {
        Singleton();
	}
	
	void Singleton(){
		if(instance == null){
			instance = this;
            DontDestroyOnLoad(this.gameObject);

            InitializeList();
		}else{
			DestroyImmediate(gameObject);
            // The duplicate is already gone when OnRestart runs, and instance still points to the
            // original.
            instance.OnRestart();
		}
	}

	void InitializeList(){
		bodyParts = new GameObject[12];
        tempParts = new List<Rigidbody>();
	}

	public void CleanAndDestroy(){
        Debug.Log("Clean and destroy");
        foreach (GameObject g in bodyParts) {
			if(g != null){
				Destroy(g);
			}			
		}

        foreach (Rigidbody r in tempParts) {
            if (r != null) {
                Destroy(r.gameObject);
            }
        }

        Destroy(this.gameObject);
	}

    public void OnRestart() {
        Debug.Log("restart");

        foreach (Rigidbody r in tempParts) {
            AddPartToDecoration(r.gameObject);
        }

        OptimizeMeshes();

        tempParts.Clear();
    }

    void OptimizeMeshes() {
        ShadowCastingMode shadowMode = ShadowCastingMode.On;

        // Quality levels 0 to 3 turn shadows off, and each part needs a MeshRenderer on its root
        // object.
        if (QualitySettings.GetQualityLevel() < 4) {
            shadowMode = ShadowCastingMode.Off;
        }

        foreach (GameObject g in bodyParts) {
            if (g != null) {
                g.GetComponent<MeshRenderer>().shadowCastingMode = shadowMode;
            }
        }
    }

    // CORPSE FUNCTIONS
    public void AddPardToProcessing(Rigidbody _rigidbodyToAdd){
        DontDestroyOnLoad(_rigidbodyToAdd.gameObject);
        tempParts.Add(_rigidbodyToAdd);
    }

    public void AddPartToDecoration(GameObject _partToAdd) {
        // This is a ring buffer. With 12 slots, the 13th part wraps index to 0 and destroys the
        // part stored there, so at most 12 decoration parts exist at once.
        if (index >= bodyParts.Length) {
            index = 0;
        }

        if(bodyParts[index] != null){
            Destroy(bodyParts[index].gameObject);
        }

        bodyParts[index] = _partToAdd;
        index++;
    }
}
