using UnityEngine;

public class WarpAnimate : MonoBehaviour
{
  /// <summary>
  /// Public so an animation event can remove this object when the warp animation ends.
  /// </summary>
  public void RemoveSelfEX()
    {
        GameObject.Destroy(this.gameObject);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
