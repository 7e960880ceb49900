/*
 * Runs a true-or-false phishing quiz. Start builds ten question records from parallel arrays of
 * sprites, answers and explanations and puts them in a bag. Each time the ball component reports a
 * found coin, Update draws one record at random, without repeats, and shows its image. The Yes and
 * No buttons compare the player's choice with the drawn record's phish flag, show the result and
 * explanation, update the counters and append a log entry through the storage classes. After five
 * answers the finishing button appears, and submitButton opens the win or fail menu based on the
 * correct count.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class QuestionsClient : MonoBehaviour {

	//Display text when question is finish
	public Text questionNumber;
	public Text amountAnsweredRight;

	//Disable When Yes or No are click and enable when Next button is clicked
	//Yes=T No=False
	public GameObject noButton, yesButton, exitButtonReplay, exitButton_Text_Next_;

	//Text for fail/win dialog box
	public Text failText, winText;

	//Load in questions images
	public Sprite[] questionImage = new Sprite[10];

	//Load in answers
	private bool[] answer = new bool[10];

	//Question prediction if it is true or no
	public GameObject questionMenu;

	//Display Right or Wrong and Explanation
	public GameObject answerDisplay, explanationDisplay;
	public Text AnswerDisplayText, ExplanationDisplayText;

	//Determines whether the question is answer or not
	private BowlingBallMovement ball;

	//Display question image
	public Image image;

	//Determines whether the message will be correct or wrong
	private bool isPhish;
	/// <summary>
	/// Filled from the drawn record in Update and shown by YesButton or NoButton, so they always
	/// belong to the question currently on screen.
	/// </summary>
	private string rightExplanation;
	private string wrongExplanation;

	//Store the question correct and wrong explanation
	private string[] rightExplain = new string[10];
	private string[] wrongExplain = new string[10];
	private string[] imageTOText = new string[10];

	private HT_Explode explode;
    

	//Store how many answers wereright
	private int correctAnswers;
	/// <summary>
	/// Counts answers given, not questions drawn: only YesButton and NoButton increment it, and
	/// reaching exactly 5 swaps the replay button for the finishing button.
	/// </summary>
	private int numberOfQuestions;
	private string Wrong, Right;

	/// <summary>
	/// One question fixed at construction: its sprite, whether it is a phish, its two explanation
	/// strings, its text and its zero-based position in the source arrays.
	/// </summary>
	private class Qclient{
		private Sprite screenShotQuestion;
		private bool answer;

		private QuestionsClient m_Parent;

		private string RightAnswerExplanation;
		private string WrongAnswerExplanation;
		private string textQuestion;

		private int index;


		//constructors
		public Qclient (Sprite s, bool a, string r, string w, string tq, int index){
			screenShotQuestion = s;
			answer = a;

			RightAnswerExplanation = r;
			WrongAnswerExplanation = w;
			textQuestion = tq;
			this.index = index;
		}

		public Qclient (QuestionsClient p){
			this.m_Parent = p;
		}

		protected QuestionsClient Parent{
			get { return m_Parent;}
		}

		//getters
		public int getIndex(){
			// Converts to one-based numbering, so the record built from element 0 reports 1; this
			// value is what the log writes as the question index.
			return index+1;
		}
		public Sprite getQuestion(){
			return screenShotQuestion;
		}

		public bool getAnswer(){
			return answer;
		}

		public string getRightA(){
			return RightAnswerExplanation;
		}

		public string getWrong(){
			return WrongAnswerExplanation;
		}

		public string getTextQuestion(){
			return textQuestion;
		}
	} //END CLASS 

	/// <summary>
	/// Fixed-capacity bag. Add appends at the end until the array is full, and Remove takes a
	/// random occupied slot, so each added entry can be drawn at most once.
	/// </summary>
	private class Questions<T> : Tips_able<T> {

		T[] questionArray;

		int desireSize;

		/// <summary>
		/// Number of occupied slots; the occupied entries are always packed into the range 0 to
		/// entries-1.
		/// </summary>
		int entries;

		public 	Questions (int d){
			this.desireSize = d;
			this.questionArray = new T[desireSize];
		}

		public bool isEmpty(){
			return entries == 0;
		}

		public bool Add (T anEntry){
			bool answer = false;

			// Once entries equals the capacity, Add returns false and the entry is not stored;
			// with capacity 10, the eleventh Add is rejected.
			if (!IsListFull()) {
				questionArray [entries] = anEntry;
				entries++;
				answer = true;
			}
			return answer; 

		}


		public T Remove(){
			System.Random random = new System.Random ();
			// Next(0, entries) yields 0 to entries-1. When entries is 0 it yields 0, and the empty
			// check below then returns default(T).
			int index = random.Next(0,entries);


			T result = default(T);
			if (!isEmpty()) {
				result = questionArray [index];
				// Fills the hole with the last entry so the occupied slots stay contiguous.
				// Example: [A,B,C] with index 0 returns A and leaves [C,B,default] with entries 2.
				questionArray [index] = questionArray [entries - 1];
				questionArray [entries - 1] = default(T);
				entries--;

			}
			return result;
		}
		public T[] toArrayList(){
			// Returns the internal array, including default slots past entries, not a copy of the
			// occupied part.
			return questionArray;
		}

		public bool IsListFull (){
			return questionArray.Length == entries;
		}

		public int getEntries (){
			return entries;
		}
	} // END CLASS

	Qclient[] qClient = new Qclient[10];
	/// <summary>
	/// Holds the same ten references as qClient, but for random draws. Start fills it once and
	/// nothing in this class refills it.
	/// </summary>
	Tips_able<Qclient> questionBag = new Questions<Qclient>(10);

	private ButonSound buttonSound;
	private _XMLDataStorageClient storageClient = new _XMLDataStorageClient();


	// Use this for initialization
	void Start () {
		buttonSound = FindObjectOfType<ButonSound>();
		Wrong = "Incorrect";
		Right = "Correct!";
		explode = FindObjectOfType<HT_Explode>();

		//Explanation for the question images
		rightExplain[0] = "It looks like Kim is associated with a school. The email adress Kim@school.example is an adress that can be trusted. The link \"View file\" as you see directs the receiver to a trusted site which is maintained by the school Kim is associated with. Always hover over links in emails to verify if the links are trustworthy or ask the sender if it was sent by them.";
		rightExplain[1] = "Institutions email adress will always contains the name of their institstion after the character @.\nExample: itservice@university.example";
		rightExplain[2] = "The Information Technology Department at Northfield State University will NEVER email clients through Google account. Remember every University has its own email servers";
		rightExplain[3] = "Daniel R. Moore seems to be the distributor for the University announcements. His email address indicates that he works for the Univerity.";
		rightExplain[4] = "The email is from PayPal. As you can see, the email directs the receiver to a secured PayPal site. The email is not a phish.";
		rightExplain[5] = "The address of the sender's email is from the company \"UP,\" but the contains of the email seems to come from PayPal. The email contradicts itself. This is a phish.";
		rightExplain[6] = "The is not a phish because the email it from the same person. Emailing youself is considered safe since you won't dare to attack yourself.";
		rightExplain[7] = "Bob Smith works for the Northfield State University. His email address indicates just that. The link Smith provided to the receiver seems to be supported by the University, since it contains the university's name.";
		rightExplain[8] = "This email is phish. No company will ask you for your password.";
		rightExplain[9] = "The is not a phish because the email is just a notification. One can not reply to the email. Also the email is from a trusted company.";

		//Explanation for the question images
		wrongExplain[0] = "It looks like Kim is associated with a school. The email adress Kim@school.example is an adress that can be trusted. The link \"View file\" as you see directs the receiver to a trusted site which is maintained by the school Kim is associated with. Always hover over links in emails to verify if the links are trustworthy or ask the sender if it was sent by them.";
		wrongExplain[1] = "Institutions email adress will always contains the name of their institstion after the character @.\nExample: itservice@university.example";
		wrongExplain[2] = "The Information Technology Department at Northfield State University will NEVER email clients through Google account. Remember every University has its own email servers";
		wrongExplain[3] = "Daniel R. Moore seems to be the distributor for the University announcements. His email address indicates that he works for the Univerity.";
		wrongExplain[4] = "The email is from PayPal. As you can see, the email directs the receiver to a secured PayPal site. The email is not a phish.";
		wrongExplain[5] = "The address of the sender's email is from the company \"UP,\" but the contains of the email seems to come from PayPal. The email contradicts itself. This is a phish.";
		wrongExplain[6] = "The is not a phish because the email it from the same person. Emailing youself is considered safe since you won't dare to attack yourself.";
		wrongExplain[7] = "Bob Smith works for the Northfield State University. His email address indicates just that. The link Smith provided to the receiver seems to be supported by the University, since it contains the university's name.";
		wrongExplain[8] = "This email is phish. No company will ask you for your password.";
		wrongExplain[9] = "The is not a phish because the email is just a notification. One can not reply to the email. Also the email is from a trusted company.";

		// Questions are listed here. True = question 1 is phish and false = question 1 is NOT phish
		answer[0] = false;
		answer[1] = true;
		answer[2] = true;
		answer[3] = false;
		answer[4] = false;
		answer[5] = true;
		answer[6] = false;
		answer[7] = false;
		answer[8] = true;
		answer[9] = false;

		ball = FindObjectOfType<BowlingBallMovement>();

		// Index i ties together image, answer and explanations. If the Inspector sets
		// questionImage shorter than answer, questionImage[i] throws IndexOutOfRangeException.
		for (int i = 0; i < answer.Length; i++) {
			qClient[i] = new Qclient(questionImage[i], answer[i], rightExplain[i], wrongExplain[i], imageTOText[i], i);
		}

		// The bag capacity of 10 matches answer.Length, so every Add here succeeds.
		for (int i = 0; i < answer.Length; i++) {
			questionBag.Add(qClient[i]);
		}
    }

	/// <summary>
	/// Static, so it is shared by all instances. _XMLDataStorageClient reads it to decide when to
	/// write a section header, and submitButton resets it to 0.
	/// </summary>
	private static int questionCount;

	// Update is called once per frame
	void Update () {
		// The found-coin flag is the trigger. Clearing it below means one coin produces exactly
		// one draw.
		if (ball.getFindCoin() == true) {


			// Incremented before any answer is logged, so the first question of a run has count 1,
			// which writeLevelEntry treats as the start of a section.
			questionCount++;
			exitButtonReplay.SetActive (false);
			Qclient q = questionBag.Remove();
			image.sprite = q.getQuestion();
			isPhish = q.getAnswer();

			// Must run before an answer button calls storageClient.writeLog, which writes this
			// index to the log.
			_XMLDataStorage.NextQuestion(q.getIndex().ToString());

			rightExplanation = q.getRightA();
			wrongExplanation = q.getWrong();

			ball.setFindCoin (false);

			// Resets the panel for the new question: hides the old result and re-enables both
			// answer buttons.
			disableItems ();

		} 

		// Refreshed every frame, not only after an answer, so the labels follow the counters
		// without extra calls.
		questionNumber.text = numberOfQuestions.ToString();
		amountAnsweredRight.text = correctAnswers.ToString ();
           
		
	}
    public void ExitButton(){

		buttonSound.playClickSound();

        questionMenu.SetActive(false);
    }

    /// <summary>
    /// Yes means the player judges the email a phish, so it is correct when isPhish is true. The
    /// log gets "1" for a right answer and "0" for a wrong one, which records the outcome rather
    /// than the choice.
    /// </summary>
    public void YesButton()
    {
		buttonSound.playClickSound();
        answerDisplay.SetActive(true);
        explanationDisplay.SetActive(true);

        

        if (isPhish == true)
        {
			_XMLDataStorage.YourAnswer("1");
            AnswerDisplayText.color = Color.green;
            AnswerDisplayText.text = Right;
            ExplanationDisplayText.text = rightExplanation;

            correctAnswers++;
        }
        else
        {
			_XMLDataStorage.YourAnswer("0");
            AnswerDisplayText.color = Color.red;
            AnswerDisplayText.text = Wrong;
            ExplanationDisplayText.text = rightExplanation;
        }

        
            // Hiding both buttons allows one answer per question until the next draw calls
            // disableItems.
            numberOfQuestions++;

            yesButton.SetActive(false);
            noButton.SetActive(false);
        
        
        // On the fifth answer only the finishing button shows. For any other count the replay
        // button shows instead.
        if (numberOfQuestions == 5) {
            
            exitButton_Text_Next_.SetActive(true);
            exitButtonReplay.SetActive(false);
        }
        else
        {
            exitButton_Text_Next_.SetActive(false);
            exitButtonReplay.SetActive(true);
        }
		// writeLog reads the question index set in Update and the result set just above, so both
		// must be stored before this call.
		storageClient.writeLog();
    }

	public Scrollbar scrollBar;
    /// <summary>
    /// Mirror of YesButton: No means the player judges the email safe, so it is correct when
    /// isPhish is false.
    /// </summary>
    public void NoButton(){
		buttonSound.playClickSound();

         
        answerDisplay.SetActive(true);
        explanationDisplay.SetActive(true);

        
        //This is for the trial and error part of the game
         
        if (isPhish == false)
        {
			_XMLDataStorage.YourAnswer("1");
            AnswerDisplayText.color = Color.green;
            AnswerDisplayText.text = Right;
            ExplanationDisplayText.text = rightExplanation;

            correctAnswers++;
        }
        else
        {
			_XMLDataStorage.YourAnswer("0");
            AnswerDisplayText.color = Color.red;
            AnswerDisplayText.text = Wrong;
            ExplanationDisplayText.text = rightExplanation;

        }
        
            numberOfQuestions++;

            yesButton.SetActive(false);
            noButton.SetActive(false);

            if (numberOfQuestions == 5)
            {
                exitButton_Text_Next_.SetActive(true);
                exitButtonReplay.SetActive(false);
            }
            else
            {
                exitButton_Text_Next_.SetActive(false);
                exitButtonReplay.SetActive(true);
            }
		storageClient.writeLog();
    }

    /// <summary>
    /// Passing needs more than 3 correct answers: 4/5 opens the win menu, 3/5 the fail menu. The
    /// static question count is reset so the next run's first draw starts a new log section.
    /// </summary>
    public void submitButton() {
		questionCount = 0;
		buttonSound.playClickSound();


		if (correctAnswers > 3 )
		{
			// The end flag decides what the next log write does: when true, writeLevelEntry writes
			// a completion time instead of a question entry.
			_XMLDataStorage.setAtEnd(true);
			ball.enableWin_Menu ();
			winText.text = "You completed the quiz by answering " + correctAnswers + "/" + numberOfQuestions + " questions right. \r\nPlease give us a feedback by taking a short survey. Click the TAKE SURVEY button to go to site. ";
		} else {
			_XMLDataStorage.setAtEnd(false);
			ball.enableFail_Menu ();
			failText.text = "You correctly answered "+ correctAnswers + "/" + numberOfQuestions+ " questions right. To complete the section, you have to correctly answer 4/5 or above questions. Click the Restart button to restart the question.Good Luck!";
		}
    }

	public static int getQuestionCount(){
		return questionCount;
	}

	/// <summary>
	/// An instance method that writes the static counter, so the change is seen by every instance.
	/// </summary>
	public void setQuestionCount(int i){
		questionCount = i;
	}
	/// <summary>
	/// Sets the scrollbar to 1, hides the previous result and explanation, and re-enables both
	/// answer buttons for the next question.
	/// </summary>
	public void disableItems() {
		scrollBar.value = 1;
		answerDisplay.SetActive(false);
		explanationDisplay.SetActive(false);

		yesButton.SetActive(true);
		noButton.SetActive(true);
	}
}
