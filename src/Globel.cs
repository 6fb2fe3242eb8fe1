/*
 * Holds static data shared across scenes: a scene name, twelve per-chapter answer-key arrays, and
 * the quiz state. That state is the current subject index, the current chapter's keys, the current
 * chapter, the contents text and a self-entered answer. Nothing here is tied to a scene object, so
 * values stay in place until the code changes them.
 */
using UnityEngine;

public class Globel
{
    public static string GQ_PHX_ForwardScene = "BYWLMainScene";

    /// <summary>
    /// Each chapter key array holds five entries, one string per question in order.
    /// </summary>
    public static string[] GQ_PHX_ChapterOne_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterTwo_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterThree_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterFour_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterFive_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterSix_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterSeven_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterEight_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterNine_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterTen_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterEleven_SC_Key =
    {
       "D","D","B","D","D",
    };

    public static string[] GQ_PHX_ChapterTwelve_SC_Key =
    {
       "D","D","B","D","D",
    };


    public static string GQ_PHX_Contents;

    public static string GQ_PHX_AnswerBySelf;

    /// <summary>
    /// Index of the active subject panel; ForwardButtonController keeps it between 0 and its panel
    /// count minus 1.
    /// </summary>
    public static int GQ_PHX_CurrentSubject_Number = 0;

    public static string[] GQ_PHX_CurrentChapter_SC_Keys;

    /// <summary>
    /// Starts at ChapterOne until other code assigns a chapter.
    /// </summary>
    public static Chapter GQ_PHX_CurrentChapter = Chapter.ChapterOne;
}
