/*
 * Shows the ranking list and the player's own row. If a cached list exists, it displays at once
 * and pulls again when RankData reports the UI as dirty. Otherwise it asks RankData to update and
 * pull. SetupData redraws on every pulled-rank event, and the subscription is removed in
 * OnDestroy.
 */
using UnityEngine;

public class UIRank : UIBase
{
    public GameObject pbItem;
    public ItemView itemView;
    public UIRankItem myRankItem;

    protected override void Start()
    {
        base.Start();
        if (RankData.allRankList != null)
        {
            SetupData();
            if (RankData.IsUIRankDirty())
            {
                RankData.Pull();
            }
        }
        else
        {
            RankData.TryUpdateAndPull();
        }

        Context.eventCenter.pulledRankEvent += SetupData;
    }

    void SetupData()
    {
        // Reverses a copy, so the view shows the stored list in reverse order.
        var arr = RankData.allRankList.ToArray();
        System.Array.Reverse(arr);
        itemView.SetDataList(arr);
        SetSelfData(RankData.myRank);
    }

    void SetSelfData(RankData.RankItemData data)
    {
        myRankItem.data = data;
        (myRankItem.data as RankData.RankItemData).isMe = true;
        myRankItem.OnDataUpdate();
    }

    private void OnDestroy()
    {
        Context.eventCenter.pulledRankEvent -= SetupData;
    }
}
