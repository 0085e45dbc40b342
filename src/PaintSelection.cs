/*
 * Holds six default car materials assigned in the Inspector; Start and Color1 have empty bodies,
 * so nothing reads or changes them.
 */
using UnityEngine;
using UnityEngine.UI;

public class PaintSelection : MonoBehaviour
{
    public Material _car1DefaultMat;

    public Material _car2DefaultMat;

    public Material _car3DefaultMat;

    public Material _car4DefaultMat;

    public Material _car5DefaultMat;

    public Material _car6DefaultMat;


    // Start is called before the first frame update
    void Start()
    {


    }

    public void Color1()
    {


    }


}
