#!/usr/bin/env bash
# Installs what is missing, prepares the test database, builds and runs the tests.
set -euo pipefail
cd "$(dirname "$0")/.."
bash stubs/preparar.sh beldaria_teste
dotnet build DashboardServico.sln
dotnet test tests/DashboardServico.Tests --no-build
