/*
 * Holds a string value serialized with the component and exposed through Value.
 */
using UnityEngine;

public class UIMark : MonoBehaviour {

    [SerializeField]
    private string value = string.Empty;

    public string Value {
        
        get{
            return value;
        }

        set{
            this.value = value;
        }
    }
}
