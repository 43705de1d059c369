/*
 * Declares an empty ScriptableObject type that has no fields or methods of its own.
 */
using UnityEngine;
using UnityEditor;

public class DeleteAllExample : ScriptableObject
{


}
