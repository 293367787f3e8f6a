-- WWWList: the bundles to load before the game starts, run by GameManager.cs on "getWWW" just
-- before ResouceInfo.DownloadWWW. Each listed name is marked as needed; none is needed here.
WWWList = WWWList or {}
WWWList.names = {}

for _, name in ipairs(WWWList.names) do
    CS.Res().resouceInfo:AddWWWResource(name)
end
