/*
 * Declares an animator state behaviour that adds no members of its own.
 */
using UnityEngine;

public class BulletDestroy : StateMachineBehaviour
{
}
