/*
 * Six cube faces valued 0 to 5 in front/back, right/left, top/bottom pairs.
 */
using UnityEngine;
public enum CubeFace{
    Front = 0,  //0
    Back = 1,   //1
    Right = 2,  //2
    Left = 3,   //3
    Top = 4,    //4
    Bottom = 5, //5
}
