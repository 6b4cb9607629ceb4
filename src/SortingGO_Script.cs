/*
 * Orders GameObjects in place by the integer parsed from each name, using a pairwise exchange
 * sort, and returns the same array it was given.
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class SortingGO_Script : MonoBehaviour
{
public static GameObject[] SortArray(GameObject[] arrToSort)
{
GameObject[] arr=arrToSort;
for(int i=0; i<arr.Length; i++)
{
for(int j=i+1; j<arr.Length; j++)
{
if(UnityBuiltins.parseInt(arr[i].gameObject.name.ToString())>UnityBuiltins.parseInt(arr[j].gameObject.name.ToString()))
{
GameObject temp=arr[i];
arr[i]=arr[j];
arr[j]=temp;
}
}
}
return arr;
}
}
