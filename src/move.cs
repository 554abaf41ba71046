using UnityEngine;

public class move : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        addMove();
    }

    void addMove()
    {
        // Needs a Rigidbody on this object; a random orientation and a downward impulse of 20 make
        // each throw differ.
        Rigidbody rigidBody = this.gameObject.GetComponent<Rigidbody>();
        rigidBody.MoveRotation(UnityEngine.Random.rotation);
        rigidBody.AddForce((Vector3.down) * 20, ForceMode.Impulse);
    }
}
