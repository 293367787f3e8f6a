-- DataManager: the Lua side of Framework.Manager.DataManager. Run at boot by Logic/GameManager.
-- The config tables are JSON files Data/<Name>.json, each an array of rows.
DataManager = DataManager or {}

-- The text of table <name> for the C# row parser; "[]" (no rows) when its file is missing.
function DataManager.GetJsonTable(name)
    local text = CS.ReadText(CS.DataDir .. name .. ".json")
    if text == nil then
        CS.Log("DataManager.GetJsonTable: no table " .. tostring(name))
        return "[]"
    end
    return text
end
