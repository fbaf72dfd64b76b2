using UnityEngine;
using System.Collections;

[System.Serializable]
public class textWhiteboard:MonoBehaviour{
	//A função dessa novela turca de script é a seguinte: quando um item é coletado,
	//seta o fundo pra preto (com um iTween), pausa, compara o int do textID com o
	//tamanho do array, chama o CHANGEBACK (aquela estranha, lá em baixo), muda o texto
	//e descola o quadrado
	private TextMesh textToDisplay; //in Unity, the text mesh component
	public GameObject textObject;
	public int textID; //Idéntico a ischange, de trash.js, altera index do array de texts
	public GameObject blackboard; //O objecto do blackboard em Unity
	public GameObject textC; //Textbox, a caixa do texto, pra mover depois
	public string[] texts; //Array que guarda o texto
	public bool changeBack;

	public GameObject hud; //Referencia ao hud pra esconder durante as cut scenes
	private bool shouldShowAd;
	private bool adsRemoved;
	public bool adBreak; //controla o intervalo entre anuncios
	
	/// <summary>
	/// Runs before Start. textObject must already be assigned in the Inspector and carry a
	/// TextMesh, or the next line fails.
	/// </summary>
	public virtual void Awake(){ //lembrando que o c# não gosta de valores nulos!
		this.textToDisplay = this.textObject.GetComponent<TextMesh>();
		this.changeBack = false;
		this.shouldShowAd = false;
		if(PlayerPrefs.GetInt("noAds") == 1){
			this.adsRemoved = true;
		}
	}
	
	public virtual void Start(){
		// GetInt returns 0 when the key was never saved, so a fresh install starts at the first
		// line.
		this.textID = PlayerPrefs.GetInt("textIndex");
		// setupTexts must run before setNext, because setNext reads texts.Length and indexes into
		// the array.
		this.setupTexts();
		this.setNext();
	}
	
	public virtual void setupTexts(){
		// The three language branches must each fill all 68 slots. Any slot left out stays null
		// and would show as empty text.
		this.texts = new string[68];
		// Any system language other than Portuguese or Spanish falls through to English.
		if(Application.systemLanguage == SystemLanguage.Portuguese)
		{
			this.texts[0] = "...toda maldita noite \n eu acordo aqui";
			this.texts[1] = "Ja fazem 17 anos";
			this.texts[2] = "Estou cansado...";
			this.texts[3] = "por quê estou \n sempre correndo?";
			this.texts[4] = "ja vi isso antes";
			this.texts[5] = "portas e mais portas...";
			this.texts[6] = "Talvez a próxima...";
			this.texts[7] = "6207 dias.";
			this.texts[8] = "Minha perna dói";
			this.texts[9] = "não consigo parar";
			this.texts[10] = "estou pelado!";
			this.texts[11] = "ja estive aqui antes";
			this.texts[12] = "não, denovo não!";
			this.texts[13] = "pular, pular, pu...";
			this.texts[14] = "Androides Sonham \n com Ovelhas Elétricas?";
			this.texts[15] = "Eu odeio o meu \n trabalho";
			this.texts[16] = "devia ter achado \n outro melhor ";
			this.texts[17] = "agora é tarde demais";
			this.texts[18] = "Quero acordar";
			this.texts[19] = "Toda noite é a \n mesma coisa...";
			this.texts[20] = "Algum dia vai acabar?";
			this.texts[21] = "pelo menos cair \n é gostoso";
			this.texts[22] = "faz tempo que não \n saio de casa";
			this.texts[23] = "não quero morrer \n sozinho";
			this.texts[24] = "não vejo ela \n já faz tempo";
			this.texts[25] = "ela não precisa mais \n de mim";
			this.texts[26] = "déjà vu";
			this.texts[27] = "isso parece um filme \n de terror ruim";
			this.texts[28] = "e se eu fosse pro \n outro lado";
			this.texts[29] = "por que não consigo \n me controlar?";
			this.texts[30] = "será que o inferno \n é assim?";
			this.texts[31] = "não consigo fechar \n os meus olhos!";
			this.texts[32] = "pra onde foram \n os meus amigos?";
			this.texts[33] = "eu já tive algum?";
			this.texts[34] = "que fim deu o daniel?";
			this.texts[35] = "pelo menos tenho \n o meu gato";
			this.texts[36] = "que saudade de beber";
			this.texts[37] = "faz 7 anos que \n estou sóbrio";
			this.texts[38] = "nem uma gota sequer";
			this.texts[39] = "achei que ajudaria \n com os pesadelos";
			this.texts[40] = "fui num psiquiatra";
			this.texts[41] = "pra analisar os \n meus sonhos";
			this.texts[42] = "ele disse que eu \n estava correndo";
			this.texts[43] = "sério";
			this.texts[44] = "correndo do meu \n passado";
			this.texts[45] = "mas não estamos \n todos?";
			this.texts[46] = "são fragmentos das \n minhas memorias";
			this.texts[47] = "não faz sentido";
			this.texts[48] = "o que acontece se \n eu pegar todos?";
			this.texts[49] = "não tenho muito tempo";
			this.texts[50] = "o relógio nunca para";
			this.texts[51] = "nunca consegui pegar \n todos";
			this.texts[52] = "tenho que conseguir \n antes de acordar";
			this.texts[53] = "do que estou tentando \n me lembrar?";
			this.texts[54] = "nunca vou conseguir";
			this.texts[55] = "é impossivel";
			this.texts[56] = "não vale a pena";
			this.texts[57] = "desisto";
			this.texts[58] = "não quero mais \n fazer isso";
			this.texts[59] = "nunca peguei todos \n a tempo";
			this.texts[60] = "quem é você?";
			this.texts[61] = "sim, você";
			this.texts[62] = "sei que você \n está aí";
			this.texts[63] = "por que está fazendo \n isso comigo?";
			this.texts[64] = "eu te odeio";
			this.texts[65] = "eu te odeio!";
			this.texts[66] = "eu me odeio";
			this.texts[67] = "...";
			}else if(Application.systemLanguage == SystemLanguage.Spanish){
				this.texts[0] = "cada maldita noche \n me despierto aquí";
				this.texts[1] = "17 años ha sido";
				this.texts[2] = "Estoy cansado...";
				this.texts[3] = "¿Por qué estoy \n siempre corriendo?";
				this.texts[4] = "Lo he visto antes";
				this.texts[5] = "puertas y más puertas";
				this.texts[6] = "quizás la siguiente";
				this.texts[7] = "6207 días.";
				this.texts[8] = "Me duelen las piernas.";
				this.texts[9] = "No puedo parar!";
				this.texts[10] = "Estoy desnudo!";
				this.texts[11] = "He estado aquí";
				this.texts[12] = "¡No, no de nuevo!";
				this.texts[13] = "saltando \n y saltando de nuevo";
				this.texts[14] = "Sueñan los androides \n con ovejas eléctricas?";
				this.texts[15] = "No me gusta mi trabajo";
				this.texts[16] = "Debería haber encontrado \n un mejor";
				this.texts[17] = "Muy tarde ahora.";
				this.texts[18] = "¡Quiero despertar!";
				this.texts[19] = "Es lo mismo \n todas las noches...";
				this.texts[20] = "Algún día esto \n va a terminar?";
				this.texts[21] = "al menos me siento bien \n al caer";
				this.texts[22] = "¿Cuándo fue la última \n vez que salí?";
				this.texts[23] = "No quiero morir solo";
				this.texts[24] = "hace tiempo desde que \n he visto ella";
				this.texts[25] = "Ella no me necesita";
				this.texts[26] = "Déjà vu";
				this.texts[27] = "Esto es como una \n mala película de terror";
				this.texts[28] = "¿Y si voy \n hacia otro lado?";
				this.texts[29] = "Por qué no puedo \n controlarme";
				this.texts[30] = "así que es el infierno?";
				this.texts[31] = "¡Hazlo parar!";
				this.texts[32] = "¿dónde están todos \n mis amigos?";
				this.texts[33] = "He tenido amigos?";
				this.texts[34] = "¿Qué pasó \n a Daniel?";
				this.texts[35] = "por suerte tengo mi gato";
				this.texts[36] = "Echo de menos \n la bebida";
				this.texts[37] = "Hace siete años \n que no bebo";
				this.texts[38] = "ni una sola gota";
				this.texts[39] = "Yo pensaba que iba a \n ayudar con las pesadillas";
				this.texts[40] = "Fui a un psiquiatra";
				this.texts[41] = "analizar mis sueños";
				this.texts[42] = "él dijo que yo \n estoy corriendo";
				this.texts[43] = "en serio";
				this.texts[44] = "corriendo \n de mi pasado";
				this.texts[45] = "pero no estamos todos?";
				this.texts[46] = "Son piezas \n de mis recuerdos";
				this.texts[47] = "No tiene sentido.";
				this.texts[48] = "¿Qué pasa si \n yo los pongo a todos?";
				this.texts[49] = "Yo no tengo \n mucho tiempo";
				this.texts[50] = "el reloj \n nunca se detiene";
				this.texts[51] = "Nunca tuve todos \n ellos en el tiempo...";
				this.texts[52] = "Necesito hacer esto \n antes de que me despierto!";
				this.texts[53] = "¿Qué estoy tratando \n de recordar?";
				this.texts[54] = "Nunca voy a conseguir";
				this.texts[55] = "No puedo hacer esto";
				this.texts[56] = "No vale la pena";
				this.texts[57] = "Me doy por vencido";
				this.texts[58] = "No quiero hacer esto \n nunca más";
				this.texts[59] = "Nunca tuve todos \n ellos en el tiempo...";
				this.texts[60] = "¿Quién eres tú?";
				this.texts[61] = "Sí, usted.";
				this.texts[62] = "Sé que estás ahí!";
				this.texts[63] = "¿Por qué estás \n haciendo esto a mí?";
				this.texts[64] = "Te odio";
				this.texts[65] = "¡Te odio!";
				this.texts[66] = "Me odio";
				this.texts[67] = "...";
		}else{
			this.texts[0] = "...every damn night \n I wake up here.";
			this.texts[1] = "17 years it has been";
			this.texts[2] = "I'm tired...";
			this.texts[3] = "Why am I always \n running?";
			this.texts[4] = "I've seen this before";
			this.texts[5] = "Door after door \n after door...";
			this.texts[6] = "Maybe the next one...";
			this.texts[7] = "6207 days.";
			this.texts[8] = "My legs hurt.";
			this.texts[9] = "I can't stop!";
			this.texts[10] = "I'm naked!";
			this.texts[11] = "I've been here \n already.";
			this.texts[12] = "No, not again!";
			this.texts[13] = "Jump, \n then jump again...";
			this.texts[14] = "Do Androids dream \n of Electric Sheep?";
			this.texts[15] = "I don't like my job, \n not a bit.";
			this.texts[16] = "I should have found \n a better one";
			this.texts[17] = "Too late now.";
			this.texts[18] = "I want to wake up!";
			this.texts[19] = "It's the same thing \n every night...";
			this.texts[20] = "Is it ever gonna end?";
			this.texts[21] = "At least falling \n feels nice";
			this.texts[22] = "When was the last \n time I went out?";
			this.texts[23] = "I don't want \n to die alone";
			this.texts[24] = "I haven't seen her \n in a longe time";
			this.texts[25] = "She doesn't need me";
			this.texts[26] = "déjà vu";
			this.texts[27] = "This is like \n a bad horror movie";
			this.texts[28] = "What if I go \n the other way?";
			this.texts[29] = "Why can't I \n control myself";
			this.texts[30] = "Is this what hell \n is like?";
			this.texts[31] = "Make it stop!";
			this.texts[32] = "Where did all \n my friends go?";
			this.texts[33] = "Did I ever have \n any?";
			this.texts[34] = "What ever happened \n to Dany?";
			this.texts[35] = "At least I have \n my cat";
			this.texts[36] = "I miss drinking";
			this.texts[37] = "seven years \n I've been sober";
			this.texts[38] = "not a single drop";
			this.texts[39] = "I Thought it would help \n with the nightmares";
			this.texts[40] = "I went to a shrink";
			this.texts[41] = "to analyze \n my dreams";
			this.texts[42] = "he said \nI'm running away";
			this.texts[43] = "no kidding";
			this.texts[44] = "running away \n from my past";
			this.texts[45] = "but aren't we all?";
			this.texts[46] = "These are pieces \n of my memories";
			this.texts[47] = "It doesn't \n make sense.";
			this.texts[48] = "What happens if \n I get them all?";
			this.texts[49] = "I don't have \n a lot of time";
			this.texts[50] = "The clock never stops";
			this.texts[51] = "I never got \n them all in time...";
			this.texts[52] = "Need to do this \n before I wake up!";
			this.texts[53] = "What am I \n trying to remember?";
			this.texts[54] = "I'll never make it";
			this.texts[55] = "I just can't do this";
			this.texts[56] = "It isn't worth it";
			this.texts[57] = "I give up";
			this.texts[58] = "I don't wanna \n do this anymore";
			this.texts[59] = "I never got \n them all in time...";
			this.texts[60] = "Who are you?";
			this.texts[61] = "Yes, you.";
			this.texts[62] = "I know \n you are there";
			this.texts[63] = "Why are you \n doing this to me?";
			this.texts[64] = "I hate you";
			this.texts[65] = "I hate you!";
			this.texts[66] = "I hate myself";
			this.texts[67] = "...";
		}
	}
	
	public virtual void setNext(){
		this.hud.SetActive(false);
		// The text box is pushed to z -500 first so that the local MoveTo below slides it back in
		// to z -5 over 3 seconds.
		Vector3 newpos = this.textC.transform.position;
		newpos.z = -500;
		this.textC.transform.position = newpos;
		// Wraps only when the index equals the length exactly. A saved "textIndex" above 67 or
		// below 0 is not wrapped, and the lookup below throws IndexOutOfRangeException.
		if(this.textID == this.texts.Length){
			this.textID = 0;
		}
		// From this point Time.timeScale is 0, so every tween that follows needs "ignoretimescale"
		// or it would never advance. Nothing in this class sets the scale back to a running value.
		Time.timeScale = 0; //congela o jogo
		// DontRequireReceiver lets the call pass even if "Player" has no wait method.
		// GameObject.Find still returns null when there is no active object named "Player", and
		// then this line throws.
		GameObject.Find("Player").SendMessage("wait", SendMessageOptions.DontRequireReceiver);
		Vector3 newpos2 = gameObject.transform.position;
		newpos2.x = -103;
		this.gameObject.transform.position = newpos2;
		iTween.FadeTo( this.blackboard , (new Hashtable ()
		{
		{"a", 0},
		{"time" , 1},
		{"ignoretimescale" , true} //faz o itween funcionar com o relógio do jogo parado (escala zero)
		}
		));
		// The text has to be read before the increment, because textID refers to the next line to
		// show, not the one already shown.
		this.textToDisplay.text = this.texts[this.textID];
		this.textID++;
		// The incremented value is what gets saved. After line 67 is shown this stores 68, and the
		// check above turns that back into 0 on the next call.
		PlayerPrefs.SetInt("textIndex", this.textID);
		if(this.changeBack){ //esse IF é bizarro, fui descobrir mais tarde que o melhor jeito pra mudar o background era com esse tanto de mensagem, mas não funfa se puser um IF em cima:
			// SendMessage here uses the default options, so it throws if the "back" object has no
			// changeTex receiver, and Find returns null if "back" is missing.
			GameObject.Find("back").SendMessage("changeTex");
			// Cleared right after use, so one call to allowBackChange swaps the wall texture only
			// once, on the next line shown.
			this.changeBack = false;
		}
		//esse foi legal, termina as cut scene movendo o objeto textC de volta pro z -5
		iTween.MoveTo( this.textC , (new Hashtable ()
		{
		{"z", -5},
		{"time" , 3},
		{"ignoretimescale" , true},
		{"easetype", "linear"},
		{"islocal", true} //sem isso, ele vai para uma posição global menos -5, que não existe
		}
		));
	}
	
	public virtual void showAd(){
		// adsRemoved only ever goes from false to true here. Removing the key later never brings
		// ads back during this session.
		if(PlayerPrefs.GetInt("noAds") == 1){
			this.adsRemoved = true;
		}
		//manipula os anuncios:
		if(this.textID > 1 && !this.adsRemoved){
			// adBreak flips on every call, so only every second call reaches the banner logic.
			if(!this.adBreak){ //se o value for false
				this.adBreak = true;
				// Across those calls the banner alternates: the first one hides it and the next
				// one shows it. Counting every call to showAd, the banner changes state once every
				// two calls.
				if(this.shouldShowAd){
					GameObject.Find("Ad").SendMessage("showBanner");
					this.shouldShowAd = false;
				}else{
					this.shouldShowAd = true;
					GameObject.Find("Ad").SendMessage("hideBanner");
				}
			}else{ //se for true (funciona antes de ver qualquer texto
				this.adBreak = false;
			}
		}
	}
	
	public virtual void allowBackChange() //super gambiarra, no script click.js, atira essa função quando o
	//texto de vender a alma é coletado, como o change back precisa ser true, chamando essa é
	//setado pra true, depois é setado pra false na outra função, só se vc descolar o texto
	{
		// Sets a flag that setNext reads the next time it runs. Calling this more than once before
		// that still produces a single swap.
		this.changeBack = true;
	}
	
	public virtual void Click(){ //o terceiro, e último, click do jogo, só faz uma animaçãozinha no blackboard e
	//chama o fadeBlack pra preto, quando um item é coletado/ clicado
		iTween.FadeTo( this.blackboard , (new Hashtable ()
		{
		{"a" , 1},
		{"time" , 1},
		{"OnComplete" , "FadeBlack"}, //chama essa função quando a animação do ITween completar
		{"ignoretimescale" , true}
		}
		));
	}
	
	public virtual void FadeBlack(){ //o quadro ficou preto: próxima linha
		this.setNext();
	}
	
	public virtual void Main(){
		
	}
}
