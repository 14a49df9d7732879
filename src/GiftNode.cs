//礼包节点
public enum GiftNode
{
    GiftNode_Main,
    GiftNode_LackEnergy,
    mGiftNode_GameTiLiNo,
    mGiftNode_Exit
}
