/*
 * On each click of the Button on this object, turns off otherboolname, turns on aniboolname, then
 * plays the state aniname on myani, so both bools are set before the state starts.
 */
using UnityEngine;
using UnityEngine.UI;
public class AssGuangDePianZhen_Animation_Ctrl : MonoBehaviour {

    //在此处 进行动画的反向

    public Animator myani;
    public string aniname;
    public string aniboolname;
    public string otherboolname;
    Button button;
    // Use this for initialization
    void Start()
    {
        button = GetComponent<Button>();
        // Without a Button nothing is wired and the component does nothing.
        if (button != null)
        {
            button.onClick.AddListener(() =>
            {
                if (otherboolname != null) {
                    myani.SetBool(otherboolname, false);
                }

                if (aniboolname != null)
                {
                    myani.SetBool(aniboolname, true);
                }

                print(gameObject.name);
                myani.Play(aniname);

            });

        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
