/*
 * Holds a static fart count and nothing else.
 */
using UnityEngine;

public class FileWindow : MonoBehaviour
{
    public static int FartCount;
}
