using UnityEngine;

public class AutoResolution : MonoBehaviour {
	

	public TextAsset InputFile;
	public string Key;
	public bool IsPaused;
	public int stepsPerfect;
	
	private string[] m_sLines;
	private string[] m_sListMoves;	
	private GameObject Player;
		
	private int m_iIndex;

	void Start () {
		Player = GameObject.Find ("Player"); 
		m_iIndex = 0;
		this.IsPaused = false;
		// The file alternates a "key:" line with a line of dash-separated moves. The line after
		// the matching key holds the moves; for example, "d-d-w" is three steps, and stepsPerfect
		// becomes that count.
		m_sLines = InputFile.text.Split(":\n"[1]);
		for(int i=0;i < m_sLines.Length;i++){
			if(m_sLines[i].Equals(this.Key+":")) //Tenta achar a fase no arquivo
				m_sListMoves = m_sLines[i+1].Split("-"[0]);//Pega os movimentos da fase
		}
		this.stepsPerfect = m_sListMoves.Length;
	}
	
	public void OnClick()
	{
		// StartHelp sets isHelping itself, and does nothing once it is set.
		if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false){
			Invoke ("StartHelp",1.0f);
		}
	}
	
	//Starta a resolucao
	public void StartHelp () {
		if(GameObject.Find("GameController").GetComponent<GameController>().isHelping == false){
			GameObject.Find("GameController").GetComponent<GameController>().isHelping = true;
			Player.GetComponent<PlayerController>().StartHelp();
			GameObject[] boxes = GameObject.FindGameObjectsWithTag("Box");
			foreach(GameObject box in boxes){
				box.GetComponent<BoxController>().StartHelp();
			}
			Invoke ("MovePlayer", 0.1f);
		}
	}
	
	//Metodo que mova o personagem e atualiza o contador m_iIndex
	public void MovePlayer()
	{
		// Plays one move every 0.2 seconds, and unknown letters still use up a step. Pausing stops
		// the chain without resetting the index.
		if(m_iIndex < m_sListMoves.Length && IsPaused == false){
			switch(m_sListMoves[m_iIndex]){
				case "d":
					Player.GetComponent<PlayerController>().MoveRight();
					break;
				case "a":
					Player.GetComponent<PlayerController>().MoveLeft();
					break;
				case "w":
					Player.GetComponent<PlayerController>().MoveUp();
					break;
				case "s":
					Player.GetComponent<PlayerController>().MoveDown();
					break;
			}					
			m_iIndex++;
			Invoke ("MovePlayer", 0.2f);			
		}
		// The call after the last move ends help one second later. The index resets, and isHelping
		// clears after another second.
		else if(m_iIndex >= m_sListMoves.Length){
			Invoke ("EndHelp", 1.0f);						
		}
	}

	public void EndHelp()
	{
		Player.GetComponent<PlayerController>().EndHelp();
		GameObject[] boxes = GameObject.FindGameObjectsWithTag("Box");
		foreach(GameObject box in boxes){
			box.GetComponent<BoxController>().EndHelp();
		}
		m_iIndex = 0;
		Invoke("IsNotHelp",1.0f);
	}
	
	private void IsNotHelp()
	{
		GameObject.Find("GameController").GetComponent<GameController>().isHelping = false;					
		GameObject.Find("Camera - Game").GetComponent<InGameView>().ActivateView();						
	}	
}
