/*
 * Six ladder faces with the same names and values as CubeFace.
 */
using UnityEngine;
public enum LadderFace{
    Front = 0,  //0
    Back = 1,   //1
    Right = 2,  //2
    Left = 3,   //3
    Top = 4,    //4
    Bottom = 5, //5
}
