/*
 * Declares an empty class with no members or behavior.
 */
using UnityEngine.Networking;

public class BmobNetHelper {

}
