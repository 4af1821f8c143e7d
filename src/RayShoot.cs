/*
 * Resolves one hitscan shot: RayShooting casts a single ray from this object's position along its
 * forward axis, up to Range units, and compares the hit collider's tag with a fixed set of
 * strings. Enemy tags call a damage method on an EnemyStay or EnemyCircle on the hit object or one
 * of its parents, then spawn that component's effect. Surface tags play a sound and an effect held
 * by StaticObjectSoundFx and leave a hole decal. Shooting.Single_Shoot calls RayShooting on the
 * MainCamera object's component once per round fired, so the ray follows the camera's aim. The
 * branches are separate ifs, but a collider has one tag, so at most one runs per shot.
 */
using UnityEngine;

public class RayShoot : MonoBehaviour {

    /// <summary>
    /// Decal prefab spawned for "other", surface and Untagged hits; every copy is parented to the
    /// hit transform, so copies build up on objects one per shot.
    /// </summary>
    public GameObject hole;
    /// <summary>
    /// Serves both as the raycast's maximum distance and as the debug line's length, so the drawn
    /// red line ends where hits stop being found.
    /// </summary>
    int Range = 1000;	// Forward shooting range
                        		
	/// <summary>
	/// Casts one ray along the camera's forward axis and picks the reaction by the hit collider's
	/// tag; an untagged collider gets only a decal.
	/// </summary>
	public void RayShooting ()
    {
        Vector3 fwd = transform.TransformDirection(Vector3.forward);
        // Drawn for 10 seconds and only visible with gizmos or in the Scene view; it has no effect
        // on what the raycast hits.
        Debug.DrawRay(transform.position, fwd * Range, Color.red, 10.0f);

        RaycastHit hit;
        // Only the nearest collider along the ray is reported; on a miss the method ends with no
        // sound, effect or decal.
        if (Physics.Raycast(transform.position, fwd, out hit, Range))
        {
            // Rotates the effect's up axis onto the surface normal so it faces out of the hit
            // surface.
            Quaternion rotation = Quaternion.FromToRotation(Vector3.up, hit.normal);

            //Enemy_5 Hand
            if (hit.collider != null && hit.collider.tag == "hand")
            {
                // GetComponentInParent checks the hit object and then its ancestors, so the tagged
                // collider can sit on a child part; if no EnemyStay is found the call dereferences
                // null and the method stops here.
                hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageHand();
                // The effect is taken from the first object found with this tag, not from the one
                // hit, so all objects sharing a tag use the same effect.
                Transform fx = GameObject.FindGameObjectWithTag("hand").GetComponentInParent<EnemyStay>().fx;
                // Offsetting 0.001 along the normal keeps the effect just above the surface to
                // avoid clipping into it.
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }
            //Enemy_5 Head
            if (hit.collider != null && hit.collider.tag == "head")
            {
                // The tag alone picks which EnemyStay method runs; head, body, foot and hostage
                // follow the same call-then-effect order as hand.
                hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageHead();
                Transform fx = GameObject.FindGameObjectWithTag("head").GetComponentInParent<EnemyStay>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }
            //Enemy_5 Body
            if (hit.collider != null && hit.collider.tag == "body")
            {
                hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageBody();
                Transform fx = GameObject.FindGameObjectWithTag("body").GetComponentInParent<EnemyStay>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }
            //Enemy_5 Foot
            if (hit.collider != null && hit.collider.tag == "foot")
            {
                hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageFoot();
                Transform fx = GameObject.FindGameObjectWithTag("foot").GetComponentInParent<EnemyStay>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }
            //Enemy_5 Hostage
            if (hit.collider != null && hit.collider.tag == "hostage")
            {
                hit.collider.gameObject.GetComponentInParent<EnemyStay>().DamageHostage();
                Transform fx = GameObject.FindGameObjectWithTag("hostage").GetComponentInParent<EnemyStay>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }
            //Enemy_5 Body_All_No_Death
            if (hit.collider != null && hit.collider.tag == "bodyall")
            {
                // This branch calls NoDamage yet still spawns the hit effect, so the shot is shown
                // on the model like the damaging branches.
                hit.collider.gameObject.GetComponentInParent<EnemyStay>().NoDamage();
                Transform fx = GameObject.FindGameObjectWithTag("bodyall").GetComponentInParent<EnemyStay>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }

            //Enemy circle
            if (hit.collider != null && hit.collider.tag == "aim_3")
            {
                // The three aim tags map in reverse order: aim_3 calls DamageSmall, aim_2
                // DamageMedium and aim_1 DamageMax.
                hit.collider.gameObject.GetComponentInParent<EnemyCircle>().DamageSmall();
                Transform fx = GameObject.FindGameObjectWithTag("aim_3").GetComponentInParent<EnemyCircle>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }

            //Enemy circle
            if (hit.collider != null && hit.collider.tag == "aim_2")
            {
                hit.collider.gameObject.GetComponentInParent<EnemyCircle>().DamageMedium();
                Transform fx = GameObject.FindGameObjectWithTag("aim_2").GetComponentInParent<EnemyCircle>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }

            //Enemy circle
            if (hit.collider != null && hit.collider.tag == "aim_1")
            {
                hit.collider.gameObject.GetComponentInParent<EnemyCircle>().DamageMax();
                Transform fx = GameObject.FindGameObjectWithTag("aim_1").GetComponentInParent<EnemyCircle>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);
            }

            //Others
            if (hit.transform.GetComponent<Rigidbody>() && hit.collider.tag == "other")
            {

                // hit.transform is the Rigidbody's transform when the collider belongs to one;
                // applying fwd times 100 at the hit point both pushes the body and can spin it.
                hit.transform.GetComponent<Rigidbody>().AddForceAtPosition(fwd * 100, hit.point);
                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                // Parenting the decal to the hit object makes it move with that object.
                instantiatedDecals.transform.parent = hit.transform;
                // Uses GetComponent on the same transform, not its parents, so a DamageObject must
                // sit on the Rigidbody's own object.
                hit.transform.GetComponent<DamageObject>().TakeDamage();
            }

            //Concrete
            if (hit.collider != null && hit.collider.tag == "concrete")
            {
                // Sound and effect come from the first object with this tag, so every surface with
                // the same tag plays from that one source.
                GameObject.FindGameObjectWithTag("concrete").GetComponent<StaticObjectSoundFx>().PlaySound();
                // Each surface branch needs at least one active object carrying this tag and a
                // StaticObjectSoundFx, or the lookup fails before any effect spawns.
                Transform fx = GameObject.FindGameObjectWithTag("concrete").GetComponent<StaticObjectSoundFx>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);

                // The effect and the decal share the same point and rotation, but only the decal
                // gets parented, so the effect stays fixed in world space.
                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                instantiatedDecals.transform.parent = hit.transform;
            }

            //Wood
            if (hit.collider != null && hit.collider.tag == "wood")
            {
                // Same steps as concrete; only the tag used for the lookup changes.
                GameObject.FindGameObjectWithTag("wood").GetComponent<StaticObjectSoundFx>().PlaySound();
                Transform fx = GameObject.FindGameObjectWithTag("wood").GetComponent<StaticObjectSoundFx>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);

                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                instantiatedDecals.transform.parent = hit.transform;
            }

            //Metal
            if (hit.collider != null && hit.collider.tag == "metal")
            {
                GameObject.FindGameObjectWithTag("metal").GetComponent<StaticObjectSoundFx>().PlaySound();
                Transform fx = GameObject.FindGameObjectWithTag("metal").GetComponent<StaticObjectSoundFx>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);

                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                instantiatedDecals.transform.parent = hit.transform;
            }

            //Ground
            if (hit.collider != null && hit.collider.tag == "ground")
            {
                // Ground hits leave decals too, so hole copies parented to the ground transform
                // add up over a session.
                GameObject.FindGameObjectWithTag("ground").GetComponent<StaticObjectSoundFx>().PlaySound();
                Transform fx = GameObject.FindGameObjectWithTag("ground").GetComponent<StaticObjectSoundFx>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);

                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                instantiatedDecals.transform.parent = hit.transform;
            }

            //Gum
            if (hit.collider != null && hit.collider.tag == "gum")
            {
                GameObject.FindGameObjectWithTag("gum").GetComponent<StaticObjectSoundFx>().PlaySound();
                Transform fx = GameObject.FindGameObjectWithTag("gum").GetComponent<StaticObjectSoundFx>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);

                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                instantiatedDecals.transform.parent = hit.transform;
            }

            //Plastic
            if (hit.collider != null && hit.collider.tag == "plastic")
            {
                GameObject.FindGameObjectWithTag("plastic").GetComponent<StaticObjectSoundFx>().PlaySound();
                Transform fx = GameObject.FindGameObjectWithTag("plastic").GetComponent<StaticObjectSoundFx>().fx;
                Instantiate(fx, hit.point + (hit.normal * 0.001f), rotation);

                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                instantiatedDecals.transform.parent = hit.transform;
            }

            //Default
            if (hit.collider != null && hit.collider.tag == "Untagged")
            {
                // Untagged is Unity's default tag; a collider with any tag missing from this list,
                // or tagged "other" without a Rigidbody, gets no decal or effect at all.
                GameObject instantiatedDecals = Instantiate(hole, (hit.point + (hit.normal * 0.001f)), rotation);
                instantiatedDecals.transform.parent = hit.transform;
            }
        }
    }
}
