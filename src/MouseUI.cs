using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Changes the curser's icon based on state.
/// </summary>
public class MouseUI : MonoBehaviour {

    // Setting for the default cursor.
    public Sprite _default;
    // All the different states the cursor has.
    public Sprite _pointer, _hand_open, _hand_closed;

    /// <summary>
    /// All the states the mouse can be in.
    /// </summary>
    public enum MouseState
    {
        /// <summary>
        /// Order matches the sprite fields; code that stores the state as an integer depends on it.
        /// </summary>
        DEFAULT,
        POINTER,
        HAND_OPEN,
        HAND_CLOSED
    };

    /// <summary>
    /// Current state of the mouse.
    /// </summary>
    public MouseState currentMouseState = MouseState.POINTER;

    /// <summary>
    /// Shows the cursor and resets its state.
    /// </summary>
    void Start () {
        Cursor.visible = true;
        // Overrides the POINTER field initializer, so a scene always starts in DEFAULT.
        currentMouseState = MouseState.DEFAULT;
    }

    // The state whose icon the cursor shows; -1 until the first frame sets one.
    private int shownState = -1;

    /// <summary>
    /// Sets the cursor's icon when the state has changed.
    /// </summary>
    void Update () {
        if ((int)currentMouseState != shownState) {
            shownState = (int)currentMouseState;
            Sprite[] icons = { _default, _pointer, _hand_open, _hand_closed };
            Cursor.SetCursor(icons[shownState].texture, Vector2.zero, CursorMode.Auto);
        }
    }
}
