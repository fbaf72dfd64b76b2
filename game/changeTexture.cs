using UnityEngine;

[System.Serializable]
public class changeTexture:MonoBehaviour{
	//Script que muda as imagens da parede, pra ficar mais bonito e realista
	//mudando os valores das texturas pro source, o que quiser
	public Texture2D tex1;
	public Texture2D tex2;
	public GameObject movingB;
	public virtual void Start(){
		this.GetComponent<Renderer>().material.mainTexture = tex1;
	}
	
	public virtual void changeTex(){
		// Compares texture references. If mainTexture is neither tex1 nor tex2, it falls back to
		// tex1.
		if(this.GetComponent<Renderer>().material.mainTexture == tex1){
			this.GetComponent<Renderer>().material.mainTexture = tex2;
		}else{
			this.GetComponent<Renderer>().material.mainTexture = tex1;
		}
	}
	
	public virtual void setPrimary(){ //super tosco, pois tem que ativar o objeto de novo, mas ta funfando
		this.GetComponent<Renderer>().material.mainTexture = tex1;
		// Pairs the primary texture with movingB being active, and setSecondary turns movingB off.
		this.movingB.SetActive(true);
	}
	
	public virtual void setSecondary(){
		this.GetComponent<Renderer>().material.mainTexture = tex2;
		this.movingB.SetActive(false);
	}

	public virtual void Main(){}
}
