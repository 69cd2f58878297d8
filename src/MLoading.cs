/*
 * Animates an array of GameObjects as a looping loading indicator. Load starts one of two endless
 * coroutines, chosen by mode. Each coroutine switches the objects on and off at a fixed interval
 * until it is stopped. Each call to Load starts a further coroutine.
 */
using UnityEngine;
using System.Collections;

public class MLoading : MonoBehaviour 
{
    public enum Mode
    {
        Arrow,
        Increase
    }

    public GameObject[] GameObjects;
    public Mode mode; 
    public float duration = 1;

	// Use this for initialization
	void Start () 
    {
	}
	
    public void Load()
    {
        if(mode == Mode.Arrow)
            StartCoroutine(ProgressArrow(GameObjects, duration));
        else
            StartCoroutine(ProgressIncrease(GameObjects, duration * 5 / 3));
    }

    static IEnumerator ProgressArrow(GameObject[] Objects, float duration)
    {
        int _index = 1;
        while (true)
        {
            for (int i = 0; i < Objects.Length; i++)
            {
                // Lights a pair of neighbours, _index - 1 and _index. With 4 objects and _index 0,
                // only object 0 is lit, because -1 matches no slot.
                bool active = i == _index || i == _index - 1;
                Objects[i].SetActive(active);
            }
            // Adds an extra half-interval pause while the pair sits on the last object.
            if (_index == Objects.Length - 1)
            {
                yield return new WaitForSeconds(duration * 0.5f);
            }
            _index++;
            // Wraps _index to 0, so each cycle passes through the one-object state.
            _index %= Objects.Length;
            yield return new WaitForSeconds(duration);
        }
    }

    static IEnumerator ProgressIncrease(GameObject[] Objects, float duration)
    {
        int _index = 1;
        while (true)
        {
            for (int i = 0; i < Objects.Length; i++)
            {
                // Lights the first _index objects. Because _index runs from 0 to Length, 0 shows
                // none and Length shows all.
                bool active = i < _index;
                Objects[i].SetActive(active);
            }
            if (_index == Objects.Length)
            {
                yield return new WaitForSeconds(duration * 0.5f);
            }
            _index++;
            // The modulo by Length + 1 lets _index reach Length, all objects lit, before it wraps
            // back to 0.
            _index %= Objects.Length+1;
            yield return new WaitForSeconds(duration);
        }
    }
}
