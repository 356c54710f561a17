using UnityEngine;

public class SetSelectedSkin : MonoBehaviour
{
    void Awake()
    {
        // The skin name must match a Material under Resources; if it doesn't, material becomes
        // null.
        GetComponent<Renderer>().material = Resources.Load(LocalData.Load().SelectedSkin, typeof(Material)) as Material;
    }
}
