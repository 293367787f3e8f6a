-- HeroProInfoWin: the hero's power and buffs. It opens mid-battle (SCENE_HEROPROINFOWIN), so
-- Awake also binds it to MainGameManager.
HeroProInfoWin = HeroProInfoWin or {}

function HeroProInfoWin.Awake(go)
    SceneManager.FillView(HeroProInfoWin, go, {})
    CS.Main():SetHeroProInfoWin()
end
