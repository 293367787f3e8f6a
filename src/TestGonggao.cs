using UnityEngine;

public class TestGonggao : MonoBehaviour
{

    public UILabel label = null;
    void Start()
    {
        // Fixed test text. label must be assigned in the inspector.
        label.text = "fffffffffffff";
    }
    // Update is called once per frame
    void Update()
    {

    }
}
