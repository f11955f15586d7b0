/*
 * Component exposing static hooks for level start, failure and finish, each taking a level name.
 */
using UnityEngine;

public class UmengCustomManager : MonoBehaviour
{
    void Awake()
    {
        
    }

    public static void StartLevel(string level)
    {
    }

    public static void FailedLevel(string level)
    {
    }

    public static void FinishLevel(string level)
    {
    }

}
