-- PlayingOperationWin: the hero's skill button and the three battle items. Awake fills the
-- fields MainGameManager.SetPlayingOperationWin reads; the items sit under ItemTypeObj.
PlayingOperationWin = PlayingOperationWin or {}

function PlayingOperationWin.Awake(go)
    SceneManager.FillView(PlayingOperationWin, go, {
        { "m_BtnPlayerSkill" }, { "m_PlayerIcon", CS.UITexture }, { "m_PlayerCD", CS.UISprite },
        { "m_PlayerCDFull" }, { "m_ItemType1", nil, "ItemTypeObj/ItemType1" },
        { "m_ItemType2", nil, "ItemTypeObj/ItemType2" }, { "m_ItemType3", nil, "ItemTypeObj/ItemType3" },
        { "m_SprIconSlot" }, { "m_eff_YS_001" }, { "m_eff_SkillPrt_01" },
    })
end
