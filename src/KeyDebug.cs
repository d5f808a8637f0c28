/*
 * Polls debug hotkeys each frame while both Shift and Control are held. When one of these keys is
 * released, it toggles FPSDisplay diagnostics, requests a network refresh, adds a test commentary,
 * or flips canvas visibility or car profile pictures, and echoes each action as a chat message.
 * The Viewer object, its ViewerManager and the FPSDisplay on MainScriptObject are looked up lazily
 * until the viewer is found.
 */
using UnityEngine;

public class KeyDebug : MonoBehaviour
{

	public void Awake(){
		viewerObject = GameObject.Find("Viewer");
    }


	private GameObject viewerObject;
	private ViewerManager viewer;
	private FPSDisplay fps;

    /// <summary>
    /// Checks for hotkeys.
    /// </summary>
	void Update () {
		// The lookup repeats every frame until a Viewer object exists, and no hotkey is handled
		// while it is absent.
		if (viewer == null)
		{
			viewerObject = GameObject.Find("Viewer");
			if (!viewerObject)
				return;
			viewer = viewerObject.GetComponent<ViewerManager>();
			fps = GameObject.Find("MainScriptObject").GetComponent<FPSDisplay>();
        }

		if(( Input.GetKey(KeyCode.LeftShift) ||  Input.GetKey(KeyCode.RightShift)) &&
           (Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl)))
		{
			// GetKeyUp is true only in the frame the key is released, so each toggle happens once
			// per press.
			if(Input.GetKeyUp (KeyCode.M))
			{
				fps.toggleMemory();
				viewer.addChatMessage(-1, "TOGGLE MEMORY");
			}
			if(Input.GetKeyUp (KeyCode.G))
			{
				fps.toggleGarbage();
				viewer.addChatMessage(-1, "TOGGLE GARBAGE");
			}
            
            if(Input.GetKeyUp(KeyCode.D))
            {
                fps.toggleDebug();
                viewer.addChatMessage(-1, "TOGGLE DEBUG");
            }
			if(Input.GetKeyUp (KeyCode.N))
			{
				fps.togglePing(viewer);
				viewer.addChatMessage(-1, "TOGGLE PING");
			}

			if(Input.GetKeyUp(KeyCode.S))
			{
				viewer.m_Network.requestRefresh();
				viewer.addChatMessage(-1, "REQUEST REFRESH");
			}

			if(Input.GetKeyUp(KeyCode.W))
			{
				viewer.addCommentary("Work you stupid thing, please", 1, 0);
				viewer.addChatMessage(-1, "ADD COMMENTARY");
            }

            if(Input.GetKeyUp(KeyCode.C))
			{
				// Passing true includes inactive children, so canvases under disabled objects are
				// toggled too.
				Canvas[] canvases  = viewerObject.GetComponentsInChildren<Canvas>(true);
				foreach(Canvas child in canvases){
					child.enabled = !(child.enabled);
				}
				viewer.addChatMessage(-1, "TOGGLE GUI CANVASES");
            }

            if (Input.GetKeyUp(KeyCode.P))
            {
                // GET ALL THE CARS
                // Set their profile variables to true or false.
                CarInterface[] cars = viewerObject.GetComponentsInChildren<CarInterface>(false);
                // Only cars on active objects are collected here, since false excludes inactive
                // children.
                foreach(CarInterface child in cars){
                    child.showProfilePic = !child.showProfilePic;
                }
                viewer.addChatMessage(-1, "TOGGLE SHOW PROFILE PICTURES");

            }
        }
	}
}
