-- RequestDispatch: sends a request to the game server. Send(msgId, code, value, ...) builds it
-- through NetworkManager.DispatchRequest, which calls Body back to append the fields.
RequestDispatch = RequestDispatch or {}

-- Each (code, value) pair is one field: 1 u8, 2 u16, 4 u32, 8 u64, 32 a 32-byte string,
-- -1 a counted string.
function RequestDispatch.Send(msgId, ...)
    CS.Net():DispatchRequest("RequestDispatch", "Body", msgId, nil, ...)
end

function RequestDispatch.Body(...)
    local args = table.pack(...)
    for i = 1, args.n - 1, 2 do
        CS.Net():PushArgs(args[i], args[i + 1])
    end
end

return RequestDispatch
