-- Protocol schemas: DownLoader hands each schema of a page's "PB" bundle to register.
GolbalPbco = { schemas = {} }

function GolbalPbco.register(name, bytes)
  print("GolbalPbco.register " .. name .. " " .. #bytes)
  GolbalPbco.schemas[name] = bytes
end
