/*
 * Four byte-backed directions along Z and X; opposite directions differ by two.
 */
using UnityEngine;

public enum BlockDirection : byte{
	Z_PLUS  = 0,
	X_PLUS  = 1,
	Z_MINUS = 2,
	X_MINUS = 3,
};
