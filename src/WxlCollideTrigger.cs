/*
 * Relays Unity's physics callbacks for this object to optional delegates, one each for the enter,
 * exit and stay events of both collisions and trigger contacts. Each callback checks its delegate
 * for null and otherwise passes the contact straight through, so unset events are ignored.
 */
using UnityEngine;

public class WxlCollideTrigger : MonoBehaviour {
    //Collision
    System.Action<Collision> collisionEnter=null;
    System.Action<Collision> collisionExit = null;
    System.Action<Collision> collisionEtay = null;
    //Collide
    System.Action<Collider> colliderEnter = null;
    System.Action<Collider> colliderExit = null;
    System.Action<Collider> colliderEtay = null;

    /// <summary>
    /// Replaces any earlier enter handler rather than adding to it; passing null turns the relay
    /// off.
    /// </summary>
    public void SetCollisionEnter(System.Action<Collision> toDo) {
        collisionEnter = toDo;
    }

    private void OnCollisionEnter(Collision collider) {
        if(collisionEnter != null) {
            collisionEnter.Invoke(collider);
        }
    }

    private void OnCollisionExit(Collision collider) {
        if(collisionExit != null) {
            collisionExit.Invoke(collider);
        }
    }

    private void OnCollisionStay(Collision collider) {
        if(collisionEtay != null) {
            collisionEtay.Invoke(collider);
        }
    }

    private void OnTriggerEnter(Collider collision) {
        if(colliderEnter != null) {
            colliderEnter.Invoke(collision);
        }
    }

    private void OnTriggerExit(Collider collision) {
        if(colliderExit != null) {
            colliderExit.Invoke(collision);
        }
    }

    private void OnTriggerStay(Collider collision) {
        if(colliderEtay != null) {
            colliderEtay.Invoke(collision);
        }
    }
}
