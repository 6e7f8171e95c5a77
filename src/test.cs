using UnityEngine;

public class test : MonoBehaviour
{
    public GameObject explozja;
    void Start()
    {
        explozja.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
