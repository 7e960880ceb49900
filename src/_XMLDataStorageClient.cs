using System;
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

[XmlRootAttribute("_XMLDataStorageClient")]
public class _XMLDataStorageClient : MonoBehaviour {
	/// <summary>
	/// All fields are static, so every instance, including those created with new, shares the same
	/// paths and platform flag.
	/// </summary>
	private static string androidDirectory;
	private static string directory = "SaveData";
	private static string xmlFile;
	private static string preTest, postTest;
	private static bool android;

	public void writeLog()
	{
		setFilePaths ();
		// At level 4 or below, a log of 6000 bytes or more (3*1000*2) is deleted so a fresh file
		// starts.
		if (_XMLDataStorage.getLevel () <= 4 && File.Exists (xmlFile)) {
			if (File.ReadAllBytes (xmlFile).Length >= 3 *1000 *2) {
				File.Delete (xmlFile);
			}
		}

		if(!File.Exists(xmlFile))
		{
			// A missing file gets a header line first, so later entries are only ever appended.
			string text = "BIRD Life Documentations" +
				"\r\n"; 
			File.WriteAllText (xmlFile, text);
		} 
		writeLevelEntry ();
	}

	void writeSectionStart(){
		var currentTime = System.DateTime.Now;
		// Scenes 3 and 4 are chosen by loaded scene index, while the third section is chosen by
		// the stored level value.
		if (Application.loadedLevel == 3)
        {
            string t = "\r\n<><><><><><><><><><><><>><><><><><><><><><><><><><><><><><><><><><>" +
               "\r\nLEVEL ONE, SECTION 1" +
               "\r\nTIME STARTED: " + currentTime;
            File.AppendAllText(xmlFile, t);
        }
		else if (Application.loadedLevel == 4) {
			string t = "\r\n<><><><><><><><><><><><>><><><><><><><><><><><><><><><><><><><><><>" +
				"\r\nLEVEL ONE, SECTION 2" +
				"\r\nTIME STARTED: " + currentTime;
			File.AppendAllText(xmlFile, t);
		}
		else if (_XMLDataStorage.getLevel () == 5) {
			string t = "\r\n<><><><><><><><><><><><>><><><><><><><><><><><><><><><><><><><><><>" +
				"\r\nLEVEL ONE, SECTION 3" +
				"\r\nTIME STARTED: " + currentTime;
			File.AppendAllText(xmlFile, t);
		}
	}

	/// <summary>
	/// Scenes 3 and 4 write a section header plus a completion time on each call. At stored level
	/// 5, each answer before the end adds a question entry, with a header before the first one;
	/// after the end, a completion time is written.
	/// </summary>
	void writeLevelEntry(){
		if (Application.loadedLevel == 3) {
            Debug.Log("level 3 was loaded");
            writeSectionStart ();
            writeCompletionTime ();
		} 
		else if (Application.loadedLevel == 4) {
			writeSectionStart ();

			writeCompletionTime ();
		}

		if (_XMLDataStorage.getLevel () == 5) {
			if (_XMLDataStorage.getAtEnd () == false) {
				// QuestionsClient increments the count before the first answer, so the count is 1
				// then and the section header is written once.
				if (QuestionsClient.getQuestionCount () <= 1) {
					writeSectionStart ();

				}

				string t = "\r\n--------------------------------------------------------------------" +
					"\r\nQUESTION:"+
					"\r\nQuestion Index: " + _XMLDataStorage.getQuestion() +
					"\r\nPlayer Response: " + _XMLDataStorage.getYourAnswer();
				File.AppendAllText(xmlFile, t);
			} else {
				writeCompletionTime ();
			}
		}
	}

	void writeCompletionTime(){
		int seconds = _XMLDataStorage.getTime ();
		// Example: 125 seconds gives 2 minutes and 5 seconds, written as "2:5 Min" without zero
		// padding; 45 seconds is written as "45 Sec".
		if (seconds >= 60) {
			int min = seconds / 60;
			int counterMin = seconds % 60;
			File.AppendAllText (xmlFile, "\r\nCompletion Time: " + (min + ":" + counterMin) + " Min");
		} else {
			File.AppendAllText (xmlFile, "\r\nCompletion Time: " + seconds + " Sec");
		}
	}
		
	//===============================================
	// CREATE FILE DIRECTORY
	//===============================================

	void createXMLFileDirectory(){
		// Check if the save directory exists
		// If not, create one
		if(!Directory.Exists(directory))
		{
			Directory.CreateDirectory(directory);
		}
	}

	void createAndroidFileDirectory(){
		// Check if the Android save directory exists
		// If not, create one
		if (!Directory.Exists (androidDirectory)) {
			Directory.CreateDirectory (androidDirectory);
		}
	}

	// Hide by changing the files attribute to hidden
	public void hideFile()
	{
		if (File.Exists(xmlFile))
		{
			// Replaces the file's whole attribute set with Hidden alone.
			File.SetAttributes(xmlFile, FileAttributes.Hidden);
		}
	}

	public void unHideFile()
	{
		if (File.Exists(xmlFile)) 
		{
			if ((File.GetAttributes (xmlFile) & FileAttributes.Hidden) == FileAttributes.Hidden) {
				var attributes = File.GetAttributes (xmlFile);
				attributes = RemoveAttribute (attributes, FileAttributes.Hidden);
				File.SetAttributes (xmlFile, attributes);
			}
		}
	}

	private static FileAttributes RemoveAttribute(FileAttributes attribute, FileAttributes hidden)
	{
		// Clears only the given flag bits and keeps every other attribute.
		return attribute & ~hidden;
	}

	public void PreTest(string question, string correct, int count){
		setFilePaths ();
		// The first entry creates the file with a title line; later calls append numbered question
		// and answer lines.
		if (!File.Exists (preTest)) {
			Debug.Log (preTest);
			string text = "Pre-Test Results" +
				"\r\n" + count + ") " + question + "\r\n\t" + correct +
				"\r\n";
			File.WriteAllText (preTest, text);
		}
		else {
			string text =  count + ") " + question + "\r\n\t" + correct +
				"\r\n";
			File.AppendAllText(preTest, text);
			Debug.Log (Path.GetPathRoot(preTest));
			
		}
	}


	public void PostTest(string question, string correct, int count){
		setFilePaths ();
		if (!File.Exists (postTest)) {
			string text = "Post-Test Results" +
				"\r\n" + count + ") " + question + "\r\n\t" + correct +
				"\r\n";
			File.WriteAllText (postTest, text);
		} else {
			string text = count + ") " + question + "\r\n\t" + correct +
				"\r\n";
			File.AppendAllText (postTest, text);
			

		}
	}

	public void IsAndroid(bool isandroid){
		android = isandroid;
	}

	/// <summary>
	/// Must run before any file access because it sets the paths and creates the folder; on Android
	/// setAndroidDirectory must be called first or androidDirectory is null.
	/// </summary>
	public void setFilePaths(){
		// Android paths omit the hyphens used on other platforms, so the quiz files get different
		// names on each.
		if (android) {
			createAndroidFileDirectory ();
			xmlFile = androidDirectory + "/"+"SaveData"+".txt";
			preTest = androidDirectory + "/"+"PreQuiz"+".txt";
			postTest = androidDirectory + "/"+"PostQuiz"+".txt";
		} else {
			createXMLFileDirectory ();
			xmlFile = directory + "/"+"SaveData"+".txt";
			preTest = directory + "/"+"Pre-Quiz"+".txt";
			postTest = directory + "/"+"Post-Quiz"+".txt";
		}
	}

	public void setAndroidDirectory(string path){
		androidDirectory = path;
	}
	/// <summary>
	/// Reads the paths set by setFilePaths, so it returns false until that method has run.
	/// </summary>
	public static bool testFilesExist(){
		if (File.Exists (postTest) && File.Exists (preTest)) {
			return true;
		}
		return false;
	}
}
