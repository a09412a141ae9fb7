using UnityEngine;

public partial class YukkuriMove2 : MonoBehaviour
{
	void Update()
	{
		Hat();
		Hair();
		Costume();
		Momi();
		Skin();
		Cry();
		Kuufuku();
		Ninshin();
		Move();
		RigidMove();
		SaveSystem(0);
	}

	// Shows the Hair0N mesh that matches reqHairNumber, once per change, as Hat() does.
	void Hair()
	{
		if (hairNumber != reqHairNumber)
		{
			hairNumber = reqHairNumber;
			for (int i = 0; i <= 2; i++)
			{
				yukkuriCore.Find("Hair0" + i).GetComponent<SkinnedMeshRenderer>().enabled = (i == hairNumber);
			}
		}
	}

	// Any costume shows the swaddling cloth that Start hides; costume 0 is none.
	void Costume()
	{
		if (nowCostume != reqCostume)
		{
			nowCostume = reqCostume;
			yukkuriCore.Find("Okurumi").GetComponent<SkinnedMeshRenderer>().enabled = (nowCostume != 0);
		}
	}

	// Picks the voice for the state and plays it unless one is playing; mustVoice 1 forces it.
	void KakegoeSelect()
	{
		if (kaeshiteTime > 0f)
		{
			KaeshiteVoiceSelect();
		}
		else if (bodyTemp >= 30f)
		{
			AtsuiVoiceSelect();
		}
		else
		{
			kakegoeClip = kakegoe[Random.Range(0, kakegoe.Length)];
		}
		if (!audioS.isPlaying || mustVoice == 1)
		{
			mustVoice = 0;
			audioS.clip = kakegoeClip;
			audioS.Play();
		}
	}

	// When a move is decided: the grudge while angry, else the nearest food while hungry.
	void Target()
	{
		if (ikariTime > 0f)
		{
			if (uramiObj != null)
			{
				targetObj = uramiObj;
			}
		}
		else if (kuufukuTime <= 400f)
		{
			float nearest = float.MaxValue;
			foreach (GameObject food in GameObject.FindGameObjectsWithTag("Food"))
			{
				float distance = Vector3.Distance(transform.position, food.transform.position);
				if (food != gameObject && distance < nearest)
				{
					nearest = distance;
					targetObj = food;
				}
			}
		}
	}

	// Every 14 to 19 s, the nearest other awake pet within 6 body sizes becomes the talk partner.
	void CreateTalkSphere()
	{
		if (talkTime > 0f)
		{
			talkTime -= Time.deltaTime;
			return;
		}
		talkTime = Random.Range(14f, 19f);
		talkObj = null;
		float nearest = taichou * 6f;
		foreach (GameObject other in GameObject.FindGameObjectsWithTag("Yukkuri"))
		{
			float distance = Vector3.Distance(transform.position, other.transform.position);
			if (other != gameObject && other.GetComponent<YukkuriMove2>().sleepTime < 490 && distance <= nearest)
			{
				nearest = distance;
				talkObj = other;
			}
		}
	}

	// One fear sphere at a time, as MoveLimitter makes its own.
	void CreateSphere()
	{
		if (sphereKyoufu == null)
		{
			sphereKyoufu = Instantiate(kyoufuSphereObj, transform.position, transform.rotation);
			sphereKyoufu.GetComponent<DestroySphere>().limitSize = 30;
			sphereKyoufu.GetComponent<DestroySphere>().myMaster = gameObject;
		}
	}

	// Every linked family member comes to help this pet.
	void CreateKazokuHelp()
	{
		GameObject[] kazoku = { myKoibito, myMama, myPapa, myChild1, myChild2, myChild3, myAne1, myAne2, myAne3, myImo1, myImo2, myImo3 };
		foreach (GameObject member in kazoku)
		{
			if (member != null)
			{
				member.GetComponent<YukkuriMove2>().helpObj = gameObject;
				member.GetComponent<YukkuriMove2>().helpTime = 10f;
			}
		}
	}

	// Clears every other pet's link to this one, both the object and the id.
	void DestroyOther()
	{
		string none = string.Format("{0,4}", 0);
		foreach (string petTag in new string[] { "Yukkuri", "YukkuriBaby" })
		{
			foreach (GameObject other in GameObject.FindGameObjectsWithTag(petTag))
			{
				YukkuriMove2 o = other.GetComponent<YukkuriMove2>();
				if (o == null || o == this)
				{
					continue;
				}
				if (o.myKoibito == gameObject || o.koibitoId == myId) { o.myKoibito = null; o.koibitoId = none; }
				if (o.myMama == gameObject || o.mamaId == myId) { o.myMama = null; o.mamaId = none; }
				if (o.myPapa == gameObject || o.papaId == myId) { o.myPapa = null; o.papaId = none; }
				if (o.myChild1 == gameObject || o.child1Id == myId) { o.myChild1 = null; o.child1Id = none; }
				if (o.myChild2 == gameObject || o.child2Id == myId) { o.myChild2 = null; o.child2Id = none; }
				if (o.myChild3 == gameObject || o.child3Id == myId) { o.myChild3 = null; o.child3Id = none; }
				if (o.myAne1 == gameObject || o.ane1Id == myId) { o.myAne1 = null; o.ane1Id = none; }
				if (o.myAne2 == gameObject || o.ane2Id == myId) { o.myAne2 = null; o.ane2Id = none; }
				if (o.myAne3 == gameObject || o.ane3Id == myId) { o.myAne3 = null; o.ane3Id = none; }
				if (o.myImo1 == gameObject || o.imo1Id == myId) { o.myImo1 = null; o.imo1Id = none; }
				if (o.myImo2 == gameObject || o.imo2Id == myId) { o.myImo2 = null; o.imo2Id = none; }
				if (o.myImo3 == gameObject || o.imo3Id == myId) { o.myImo3 = null; o.imo3Id = none; }
			}
		}
	}
}
