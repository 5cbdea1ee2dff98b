/*
 * Stand-in for the third-person character SDK (Invector): the motor holds health, the melee
 * manager prints its set-up, and a hit box hands hits to its attack object, which prints them.
 */
using UnityEngine;

namespace Invector.CharacterController
{
    public class vThirdPersonMotor : MonoBehaviour
    {
        public float currentHealth = 100;
    }
}

public class vMeleeManager : MonoBehaviour
{
    public void Init() { Debug.Log("vMeleeManager: " + name + " ready"); }
}

public class vMeleeAttackObject : MonoBehaviour
{
    public vMeleeManager meleeManager;

    public void OnHit(vHitBox hitBox, Collider other) { Debug.Log("vMeleeAttackObject: " + hitBox.name + " hit " + other.name); }
}

public class vHitBox : MonoBehaviour
{
    public vMeleeAttackObject attackObject;
}
