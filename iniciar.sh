#!/usr/bin/env bash
# Starts the service as its users run it, with what it needs from stubs/: builds, prepares
# PostgreSQL and the database beldaria (with its one parametro row), starts the dashboard API
# stand-in on 127.0.0.1:5080 and runs Dashboard_Servico.exe under mono-service.
# Log: DashboardService.Servico/bin/Debug/net48/Dashboard_Servico.log; packages: execucao/pacotes.
# Stop: kill $(cat execucao/servico.lock); kill $(cat execucao/api.pid)
set -euo pipefail
cd "$(dirname "$0")"
bin=DashboardService.Servico/bin/Debug/net48
bash stubs/preparar.sh beldaria
dotnet build DashboardServico.sln
PGPASSWORD=YOUR_DB_PASSWORD psql -q -h 127.0.0.1 -U sistema -d beldaria -c "INSERT INTO data.parametro (razaosocialempresa, cnpjempresa)
  SELECT 'Farmácia Exemplo', '12.345.678/0001-90' WHERE NOT EXISTS (SELECT 1 FROM data.parametro)"
cp stubs/beldaria.ini $bin/beldaria.ini
mkdir -p execucao
nohup mono stubs/DashboardApi/bin/Debug/net48/DashboardApi.exe 5080 stubs/DashboardApi/contas.txt execucao/pacotes > execucao/api.log 2>&1 &
echo $! > execucao/api.pid
mono-service -l:"$PWD/execucao/servico.lock" -d:$bin Dashboard_Servico.exe
