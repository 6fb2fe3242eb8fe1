/*
 * Fixed paths under the persistent data folder for the targets JSON and scan pictures.
 */
using UnityEngine;

 public static class PathManager
{
    public static string m_JsonCreatPath = Application.persistentDataPath + "/targets.json";

    public static string m_PicturePath = Application.persistentDataPath + "/ARScanPictures/";
}
