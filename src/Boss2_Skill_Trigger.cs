/*
 * A trigger zone that, when an object tagged Player enters, starts every boss attack whose flag is
 * set. It either calls Boss2_Skill or sets a trigger on the boss Animator. Flags are checked
 * independently, so several attacks can start at once, and each new entry repeats them.
 */
using UnityEngine;

public class Boss2_Skill_Trigger : MonoBehaviour
{
    Boss2_Skill BK;
    Animator BK_Anim;

    // DB List
    //  N : BallAttack,  B : Attack,      V : RainbowBeam,
    //  C : Debuff,      X : TailStab,    Z : TailBeam
    public bool TailBeam;
    public bool TailStab;
    public bool Debuff;
    public bool RainbowBeam;
    public bool Attack;
    public bool BallAttack;

    void Start()
    {
        // Requires a Boss2_Skill with an Animator in the scene at Start.
        BK = FindObjectOfType<Boss2_Skill>();
        BK_Anim = BK.GetComponent<Animator>();
    }

    void OnTriggerEnter2D(Collider2D _col)
    {
        if (_col.tag == "Player")
        {
            if (TailBeam)
            {
                BK.TailBeamAnimation();
            }
            if (TailStab)
            {
                BK.TailStab();
            }
            if (Debuff)
            {
                BK_Anim.SetTrigger("tDebuff");
            }
            if (RainbowBeam)
            {
                BK.RainbowBeamAnimation();
            }
            if (Attack)
            {
                BK_Anim.SetTrigger("tAttack");
            }
            if (BallAttack)
            {
                BK_Anim.SetTrigger("tBallAttack");
            }
        }
    }
}
