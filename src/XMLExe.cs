/*
 * XMLExe creates a storage client and does nothing per frame. _XMLDataStorage holds static values
 * shared between the quiz and the logger: the current question index, the answer result, the time,
 * the level and an end-of-quiz flag. Callers write these values before calling writeLog, which
 * then reads them.
 */
using UnityEngine;
using System.Xml.Serialization;

public class XMLExe : MonoBehaviour {

	// Use this for initialization
	_XMLDataStorageClient xmlClient = new _XMLDataStorageClient();
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		
	}

}
//==+<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>>>>>>>>>>>>>>>>+==
//===============================_XMLDataStorage=========================================
//==+<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<<>>>>>>>>>>>>>>>>>>>>>>>>>>>>>+== 
public class _XMLDataStorage
{
	//stored values
	private static string nextQuestion;
	private static string defaultAnswer;
	private static string yourAnswer;
	private static int time;

	private static int currentLevel;
	private static bool atEnd;



	/// <summary>
	/// Set by QuestionsClient.Update with the one-based index, then read by writeLevelEntry when it
	/// writes a question entry.
	/// </summary>
	public static void NextQuestion(string question){
		nextQuestion = question;
	}

	public static void YourAnswer(string answer){
		yourAnswer = answer;
	}

	public static string getQuestion(){
		return nextQuestion;
	}

	public static string getYourAnswer(){
		return yourAnswer;
	}

	public static void setTime(int t){
		time = t;
	}

	public static int getTime(){
		return time;
	}

	public static void setLevel(int level){
		currentLevel = level;
	}

	public static int getLevel(){
		return currentLevel;
	}

	/// <summary>
	/// Set to true when the quiz is passed and false when it is failed; while true at level 5, the
	/// next log write records a completion time instead of a question.
	/// </summary>
	public static void setAtEnd(bool end){
		atEnd = end;
	}

	public static bool getAtEnd(){
		return atEnd;
	}
}
