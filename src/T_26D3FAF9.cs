/*
 * Keeps the object active only in frames where KeepActive is called; LateUpdate hides it otherwise
 * and clears the flag.
 */
using UnityEngine;

public class T_26D3FAF9 : Singleton<T_26D3FAF9>
{
    private bool keepActive = false;

    public void KeepActive()
    {
        gameObject.SetActive(true);
        keepActive = true;
    }

    private void LateUpdate()
    {
        if (!keepActive)
        {
            gameObject.SetActive(false);
        }
        keepActive = false;
    }
}
