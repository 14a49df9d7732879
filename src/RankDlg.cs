/*
 * Fills a ranking dialog with ten placeholder rows when it is shown and removes them when it is
 * hidden. A coroutine clones the template row one at a time, 0.2 seconds apart, and slides each
 * clone in from the right. The rows stack downward. OnHide destroys the clones and collapses the
 * content height.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using LitJson;
using UnityEngine;

public class RankDlg : UIDlg {
	[SerializeField]
	private GameObject roleInfoItem;

	[SerializeField]
	private RectTransform content;

	private List<GameObject> items;

	public override void OnShow(object param = null) {
		base.OnShow(param);
		StartCoroutine(InitRank());
	}

	IEnumerator InitRank() {
		int length =10;
		float dis = 110.0f;
		// The first row's centre sits half a row plus a 25 margin below the top: -55 - 25 = -80.
		// Later rows follow at -190, -300 and so on, down to -1070 for the tenth.
		float offset = -dis / 2-25f;
		if (length > 0) {
			Vector2 size = content.sizeDelta;
			// The height covers all rows plus the top margin: 110 * 10 + 25 = 1125.
			size.y = Mathf.Abs(dis * length+25);
			content.sizeDelta = size;

			for (int i = 0; i < length; i++) {
				if (items == null) {
					items = new List<GameObject>();
				}
				GameObject item = Instantiate(roleInfoItem);
				item.transform.SetParent(roleInfoItem.transform.parent);
				Vector2 pt =  new Vector2(1120, offset);
				(item.transform as RectTransform).anchoredPosition = pt;
				RankItemInfo rankInfo = new RankItemInfo();
				rankInfo.rankNum = (i + 1);
				// Random.Range with ints excludes the upper bound, so the suffix runs from 15 to
				// 99.
				rankInfo.roleName = "蛇_" + Random.Range(15,100);
				item.GetComponent<RankItem>().ShowInfo(rankInfo);
				(item.transform as RectTransform).DOAnchorPosX(0f, 0.5f).SetUpdate(true);
				item.transform.localScale= new Vector3(1f,1f,1f);
				item.SetActive(true);
				offset -= dis;
				items.Add(item);
				yield return new WaitForSeconds(0.2f);
			}

			offset += dis / 2;
		}
	}

	public override void OnHide() {
		base.OnHide();
		for (int i = 0; i < items.Count; i++) {
			Destroy(items[i]);
		}
		items.Clear();
		Vector2 size = content.sizeDelta;
		size.y = 0;
		content.sizeDelta = size;
	}

	public class RankItemInfo {
		public bool isMe = false;
		public string roleName = "Unity Editor";
		public string roleIconName = "RoleIcon_1";
		public int rankNum = 1;
		public float timeCount = 10;
	}
}
