using UnityEngine;

[System.Serializable]
public class VectorDebugger : MonoBehaviour
{
    /// <summary>
    /// Static, so every instance shares these two vectors.
    /// </summary>
    [System.NonSerialized]
    public static Vector2 OriginVector = new Vector2(0, 0);
    [System.NonSerialized]
    public static Vector2 DebugVector = new Vector2(0, 0);
    
    public bool IsActive;

    // Use this for initialization
    public virtual void Start ()
    {
        // Each instance's Start resets the shared vectors to zero.
        OriginVector = new Vector2(0, 0);
        DebugVector = new Vector2(0, 0);
    }
    
    public virtual void FixedUpdate ()
    {
        // Logs the shared DebugVector once per physics step.
        print(DebugVector);
    }
}
