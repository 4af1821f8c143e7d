/*
 * Holds an accordion group's settings: a transition mode, instant or tween, and a duration
 * defaulting to 0.3 seconds, both serialized for the inspector and exposed through properties,
 * with Unity adding a VerticalLayoutGroup, ContentSizeFitter and ToggleGroup alongside it.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UnityEngine.UI.Extensions
{
    [RequireComponent(typeof(VerticalLayoutGroup), typeof(ContentSizeFitter), typeof(ToggleGroup))]
    [AddComponentMenu("UI/Extensions/Accordion/Accordion Group")]
    public class Accordion : MonoBehaviour
    {
        public enum Transition { Instant, Tween }
        [SerializeField]
        private Transition m_Transition = Transition.Instant;
        public Transition transition { get { return m_Transition; } set { m_Transition = value; } }

        [SerializeField]
        private float m_TransitionDuration = 0.3f;
        public float transitionDuration { get { return m_TransitionDuration; } set { m_TransitionDuration = value; } }
    }
}
