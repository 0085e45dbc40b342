// Stand-in for DOTween Pro's animation component (DG.Tweening.DOTweenAnimation): it only remembers
// which way it last played, for the example's show.
namespace DG.Tweening
{
    public class DOTweenAnimation : UnityEngine.Behaviour
    {
        public string played = "";

        public void DOPlayForward() { played = "forward"; }
        public void DOPlayBackwards() { played = "backwards"; }
    }
}
