using UnityEngine;

public class change_scene : MonoBehaviour {

    public int next_scene;
	
    // Use this for initialization
	void Start () {
	    
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    /// <summary>
    /// Clicking this object's collider loads the scene whose build index is next_scene.
    /// </summary>
    void OnMouseDown()
    {

        Application.LoadLevel(next_scene);
    }
    
}
