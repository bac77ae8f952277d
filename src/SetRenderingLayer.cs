/*
 * Copies the chosen sorting layer name and order onto this object's Renderer at Start, also in
 * edit mode because of ExecuteInEditMode.
 */
using UnityEngine;
[ExecuteInEditMode]
public class SetRenderingLayer : MonoBehaviour {

    #region Properties
    [SerializeField]
    //设置sortingLayer的名称  
    public string sortingLayer;
    [SerializeField]
    //设置层级内的层数  
    public int sortingOrder;
    #endregion

    #region Functions
    void Start()
    {
        GetComponent<Renderer>().sortingLayerName = sortingLayer;
        GetComponent<Renderer>().sortingOrder = sortingOrder;
    }
    #endregion

}
