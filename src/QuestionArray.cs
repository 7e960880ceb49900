using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

/// <summary>
/// One quiz question with four answer rows; column 0 holds the text, column 1 the mark.
/// </summary>
public class QuestionArray
{

    private string[,] answers;
    private string question;
    private List<string> singleAnswers = new List<string>();

    //constructor for the array
    public QuestionArray(string q, string[,] array)
    {

        question = q;
        answers = array;

        // Expects at least four rows; fewer throws. Row 0 is the placeholder prompt.
        for (int a = 0; a < 4; a++)
        {
            singleAnswers.Add(array[a, 0]);

        }
    }

    /// <summary>
    /// Leaves question and answers null.
    /// </summary>
    public QuestionArray() { }

    //return a question
    public string getQuestion()
    {

        return question;
    }

    //return all the answers
    public string[,] getAnswers()
    {

        return answers;
    }

    //return a single answer
    public List<string> getSingleAnswer()
    {

        return singleAnswers;
    }



}
